/*
 * Holds one animation step's frame count and optional start and end values for position, size and
 * opacity; each setter also records that its value was explicitly given.
 */
namespace BelnoBex
{
    public class Animation
    {
        /// <summary>
        /// Frame count; the parser seeds it from the owning primitive's duration and lets the
        /// step's own duration attribute override that.
        /// </summary>
        public int duration;

        private double _fromX;
        private double _toX;
        private double _fromY;
        private double _toY;
        private double _fromSize;
        private double _toSize;
        private double _fromOpacity;
        private double _toOpacity;

        /// <summary>
        /// A has* flag turns true only through its property's setter, so a reader can tell an unset
        /// value from an explicit 0; nothing here ever clears a flag.
        /// </summary>
        public bool hasFromX = false;
        public bool hasToX = false;
        public bool hasFromY = false;
        public bool hasToY = false;
        public bool hasFromSize = false;
        public bool hasToSize = false;
        public bool hasFromOpacity = false;
        public bool hasToOpacity = false;

        public double fromX
        {
            get { return this._fromX; }
            set { this._fromX = value; this.hasFromX = true; }
        }
        public double toX
        {
            get { return this._toX; }
            set { this._toX = value; this.hasToX = true; }
        }
        public double fromY
        {
            get { return this._fromY; }
            set { this._fromY = value; this.hasFromY = true; }
        }
        public double toY
        {
            get { return this._toY; }
            set { this._toY = value; this.hasToY = true; }
        }
        public double fromSize
        {
            get { return this._fromSize; }
            set { this._fromSize = value; this.hasFromSize = true; }
        }
        public double toSize
        {
            get { return this._toSize; }
            set { this._toSize = value; this.hasToSize = true; }
        }
        public double fromOpacity
        {
            get { return this._fromOpacity; }
            set { this._fromOpacity = value; this.hasFromOpacity = true; }
        }
        public double toOpacity
        {
            get { return this._toOpacity; }
            set { this._toOpacity = value; this.hasToOpacity = true; }
        }
    }
}
