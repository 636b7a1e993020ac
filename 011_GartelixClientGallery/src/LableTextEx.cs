/*
 * Holds the text, font, color, vertical offset, padding and shadow settings for one piece of text
 * whose owner is an EmbosedLabel. Every property setter stores its value and, when a parent is
 * attached, calls Invalidate on it so the parent repaints with the new setting. The parent comes
 * from a constructor or the Parent property, and without one, changes are stored but nothing is
 * redrawn. The class is serializable and uses LableTextExConverter, so designer-generated code can
 * recreate it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;
using Gartelix.Client.Gallery;

namespace Gartelix.Client.Gallery
{
    [TypeConverter(typeof(LableTextExConverter))]
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    [Serializable]
    public class LableTextEx
    {
        private int _textTop;
        private int _leftPadding;
        private int _topPadding;

        /// <summary>
        /// Optional owner to repaint; it stays null after the parameterless constructor until
        /// Parent is assigned.
        /// </summary>
        private EmbosedLabel _mParent;

        /// <summary>
        /// Assigning a parent does not itself call Invalidate, so the new owner only shows these
        /// settings on its next repaint.
        /// </summary>
        public EmbosedLabel Parent
        {
            get { return _mParent; }
            set { _mParent = value; }
        }

        public Color ShadowColor
        {
            get
            {
                return _shadowColor;
            }
            set
            {
                _shadowColor = value;
                if (_mParent != null)
                {
                    _mParent.Invalidate();
                }
            }
        }

        public bool ShowShadow
        {
            get
            {
                return _showShadow;
            }
            set
            {
                _showShadow = value;
                if (_mParent != null)
                {
                    _mParent.Invalidate();
                }
            }
        }

        public int TextTop
        {
            get { return _textTop; }
            set 
            {
                _textTop = value;
                if (_mParent != null)
                {
                    _mParent.Invalidate();
                }
            }
        }

        public int LeftPadding
        {
            get { return _leftPadding; }
            set
            {
                _leftPadding = value;
                if (_mParent != null)
                {
                    _mParent.Invalidate();
                }
            }
        }

        public int TopPadding
        {
            get { return _topPadding; }
            set
            {
                _topPadding = value;
                if (_mParent != null)
                {
                    _mParent.Invalidate();
                }
            }
        }

        public Font TextFont
        {
            get
            {
                return _textFont;
            }
            set
            {
                _textFont = value;
                if (_mParent != null)
                {
                    _mParent.Invalidate();
                }
            }
        }

        public Color TextColor
        {
            get
            {
                return _textColor;
            }
            set
            {
                _textColor = value;
                if (_mParent != null)
                {
                    _mParent.Invalidate();
                }
            }
        }

        public string LabelText
        {
            get
            {
                return _labelText;
            }
            set
            {
                _labelText = value;
                if (_mParent != null)
                {
                    _mParent.Invalidate();
                }
            }
        }

        /// <summary>
        /// Field initializers run before any constructor body, so these defaults hold even where a
        /// constructor does not set the field, such as the shadow color and flag.
        /// </summary>
        private Font _textFont = Control.DefaultFont;
        private Color _textColor = Control.DefaultForeColor;
        private string _labelText = string.Empty;
        private Color _shadowColor = Color.Black;
        private bool _showShadow = true;

        /// <summary>
        /// The converter's InstanceDescriptor points at this constructor, so designer-recreated
        /// instances start with no parent and these defaults.
        /// </summary>
        public LableTextEx() 
        {
            _textFont = Control.DefaultFont;
            _textColor = Control.DefaultForeColor; 
            _labelText = string.Empty;
            _textTop = 0;
        }

        /// <summary>
        /// Attaches the owner at construction while keeping the default text settings; no repaint
        /// is requested here.
        /// </summary>
        public LableTextEx(EmbosedLabel parent)
        {
            _mParent = parent;
            _textFont = Control.DefaultFont;
            _textColor = Control.DefaultForeColor;
            _labelText = string.Empty;
            _textTop = 0;
        }

        /// <summary>
        /// Sets every text setting directly through the fields, so no Invalidate is called; padding
        /// stays 0 and the shadow stays black and shown.
        /// </summary>
        public LableTextEx(EmbosedLabel parent, Font font, Color color, string text, int textTop)
        {
            _mParent = parent;
            _textFont = font;
            _textColor = color;
            _labelText = text;
            _textTop = textTop;
        }


    }
}
