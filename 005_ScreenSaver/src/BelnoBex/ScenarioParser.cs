/*
 * Reads a Gartelix XML file into three dictionaries of scenarios, sequencesets and motions, each
 * keyed by name. LoadScenarioFile or ParseScenarioXMLDocument checks that the root element is
 * named Gartelix. parseGartelixElement then walks the root's children, recursing into SlideshowML
 * elements and handing each scenario, sequenceset or motion element to its own parse method.
 * Scenarios and sequencesets keep only the names they refer to. A motion holds photos, image
 * frames and primitives, and each primitive carries a list of Animation objects. The dictionaries
 * accumulate across calls on one parser, so loading the same file twice into one instance hits a
 * duplicate key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Xml;

namespace BelnoBex
{
    //
    // Encapsulate BelnoBex
    // Refer to the format specifcation for details.
    //
    public class Scenario
    {
        /// <summary>
        /// Filled from the element's name attribute and used as its key in
        /// ScenarioParser.scenarios; if the attribute is absent it stays null, and the dictionary
        /// Add then throws.
        /// </summary>
        public string scenarioName=null;
        /// <summary>
        /// Names taken from the value attribute of each child sequenceset element, in document
        /// order; they are plain strings, not Sequenceset objects.
        /// </summary>
        public List<string> sequencesets = new List<string>();
    }

    //
    // Encapsulate Gartelix Slideshow Sequenceset
    // Refer to the format specifcation for details.
    //
    public class Sequenceset
    {
        /// <summary>
        /// Filled from the name attribute and used as the key in ScenarioParser.sequencesets.
        /// </summary>
        public string seqencesetName = null;
        /// <summary>
        /// Motion names from the value attribute of each child motion element, in document order.
        /// </summary>
        public List<string> motions = new List<string>();
    }

    //
    // Encapsulate Gartelix Slideshow Motion
    // Refer to the format specifcation for details.
    //
    public class Motion
    {
        public string motionName=null;
        /// <summary>
        /// Parsed as a whole number from the length attribute; stays 0 when the attribute is
        /// absent.
        /// </summary>
        public int length=0;
        /// <summary>
        /// Each photo gets a size of 100 unless its element gives a size attribute.
        /// </summary>
        public List<Photo> photos = new List<Photo>();
        /// <summary>
        /// Each frame ties a name to a photo through the photoID string; either field is null when
        /// its attribute is missing.
        /// </summary>
        public List<ImageFrame> images = new List<ImageFrame>();
        /// <summary>
        /// Kept in document order.
        /// </summary>
        public List<Primitive> primitives = new List<Primitive>();
    }

    //
    // Encapsulate Gartelix Slideshow Primitive
    // Refer to the format specifcation for details.
    //
    public class Primitive
    {
        /// <summary>
        /// Read from the frame attribute; 0 when absent.
        /// </summary>
        public int startFrame = 0;
        public string imageName=null;
        /// <summary>
        /// One entry per pos, size or opacity child element, in document order.
        /// </summary>
        public List<Animation> animations = new List<Animation>();
    }

    //
    // Encapsulate Gartelix Slideshow Animation
    // Refer to the format specifcation for details.
    //
    public class Animation
    {
        /// <summary>
        /// Set first from the owning primitive's duration (1 if the primitive has none), then
        /// replaced by the child element's own duration attribute if present.
        /// </summary>
        public int duration=0;
        /// <summary>
        /// Backing fields start at 0; the has flags below tell an explicit 0 read from the file
        /// apart from a value never given.
        /// </summary>
        private double _fromX=0;
        private double _toX=0;
        private double _fromY=0;
        private double _toY=0;
        private double _fromSize=0;
        private double _toSize=0;
        private double _fromOpacity=0;
        private double _toOpacity=0;

        /// <summary>
        /// A flag becomes true only through the matching property setter and is never reset; for a
        /// size element with only to="150", hasToSize is true and hasFromSize false, while fromSize
        /// reads 0.
        /// </summary>
        public bool hasFromX = false;
        public bool hasToX = false;
        public bool hasFromY = false;
        public bool hasToY = false;
        public bool hasFromSize = false;
        public bool hasToSize = false;
        public bool hasFromOpacity = false;
        public bool hasToOpacity = false;

        /// <summary>
        /// Each setter stores the value and raises its has flag, so assigning 0 still counts as
        /// given.
        /// </summary>
        public double fromX
        {
            get { return _fromX; }
            set 
            { 
                _fromX = value;
                hasFromX = true;
            }
        }

        public double toX
        {
            get { return _toX; }
            set 
            { 
                _toX = value;
                hasToX = true;
            }
        }

        public double fromY
        {
            get { return _fromY; }
            set 
            { 
                _fromY = value;
                hasFromY = true;
            }
        }

        public double toY
        {
            get { return _toY; }
            set 
            { 
                _toY = value;
                hasToY = true;
            }
        }

        public double fromSize
        {
            get { return _fromSize; }
            set 
            { 
                _fromSize = value;
                hasFromSize = true;
            }
        }

        public double toSize
        {
            get { return _toSize; }
            set 
            { 
                _toSize = value;
                hasToSize = true;
            }
        }

        public double fromOpacity
        {
            get { return _fromOpacity; }
            set 
            { 
                _fromOpacity = value;
                hasFromOpacity = true;
            }
        }

        public double toOpacity
        {
            get { return _toOpacity; }
            set 
            { 
                _toOpacity = value;
                hasToOpacity = true;
            }
        }

    }

    // Encapsulate Gartelix Slideshow Photo
    public class Photo
    {
        public string name;
        public double size;
    }

    // Encapsulate Gartelix Slideshow ImageFrame
    public class ImageFrame
    {
        public string name;
        public string photoID;
    }


    //
    // Scenario parser to load Scenario files to identify available sequencesets and motions
    //
    public class ScenarioParser
    {
        public Dictionary<string, Scenario> scenarios = new Dictionary<string, Scenario>();
        public Dictionary<string, Sequenceset> sequencesets = new Dictionary<string, Sequenceset>();
        public Dictionary<string, Motion> motions = new Dictionary<string, Motion>();



        // parse Scenario XML
        private bool parseScenario(XmlNode node)
        {
            // Builds a Scenario from the name attribute, registers it, then collects its
            // sequenceset references; it returns true whenever it returns, and bad input surfaces
            // as an exception instead.
            Scenario s = new Scenario();

            foreach (XmlAttribute attrib in node.Attributes)
            {
                switch (attrib.Name)
                {
                    case "name":
                        s.scenarioName = attrib.Value;
                        break;
                }
            }

            // Registered before the children are read. A repeated or missing name makes Add throw,
            // and entries added earlier in the same load stay in the dictionaries.
            scenarios.Add(s.scenarioName, s);


            // ChildNodes also yields whitespace, text and comment nodes; their names match no case
            // and are skipped, as are unknown elements and attributes.
            XmlNodeList itemList = node.ChildNodes;
            foreach (XmlNode item in itemList)
            {
                switch (item.Name)
                {
                    case "sequenceset":
                        foreach (XmlAttribute attrib in item.Attributes)
                        {
                            switch (attrib.Name)
                            {
                                case "value":
                                    s.sequencesets.Add(attrib.Value);
                                    break;
                            }
                        }
                        break;
                }
            }

            return true;
        }

        // parse SequenceSet XML
        private bool parseSequenceset(XmlNode node)
        {
            // Same pattern as parseScenario: register by name, then gather motion names from
            // children.
            Sequenceset ss = new Sequenceset();

            foreach (XmlAttribute attrib in node.Attributes)
            {
                switch (attrib.Name)
                {
                    case "name":
                        ss.seqencesetName = attrib.Value;
                        break;
                }
            }

            sequencesets.Add(ss.seqencesetName, ss);


            XmlNodeList itemList = node.ChildNodes;
            foreach (XmlNode item in itemList)
            {
                switch (item.Name)
                {
                    case "motion":
                        foreach (XmlAttribute attrib in item.Attributes)
                        {
                            switch (attrib.Name)
                            {
                                case "value":
                                    ss.motions.Add(attrib.Value);
                                    break;
                            }
                        }
                        break;
                }
            }

            return true;
        }

        // parse Motion XML
        private bool parseMotion(XmlNode node)
        {
            // Registers the motion by name, then reads its photo, image and primitive children in
            // one pass.
            Motion m = new Motion();

            foreach (XmlAttribute attrib in node.Attributes)
            {
                switch (attrib.Name)
                {
                    case "name":
                        m.motionName = attrib.Value;
                        break;
                    case "length":
                        // Int32.Parse accepts only an integer, so length="abc" or "2.5" throws
                        // FormatException.
                        m.length = Int32.Parse(attrib.Value);
                        break;
                }
            }

            motions.Add(m.motionName, m);


            XmlNodeList itemList = node.ChildNodes;
            foreach (XmlNode item in itemList)
            {
                switch (item.Name)
                {
                    case "photo":
                        Photo p = new Photo();
                        p.size = 100; // default value of photo size is 100%
                        foreach (XmlAttribute attrib in item.Attributes)
                        {
                            switch (attrib.Name)
                            {
                                case "name":
                                    p.name = attrib.Value;
                                    break;
                                case "size":
                                    // Parsed with the invariant culture, so "0.5" reads the same
                                    // whatever the local decimal separator.
                                    p.size = Double.Parse(attrib.Value, CultureInfo.InvariantCulture);
                                    break;

                            }
                        }
                        m.photos.Add(p);
                        break;

                    case "image":
                        ImageFrame iFrame = new ImageFrame();
                        foreach (XmlAttribute attrib in item.Attributes)
                        {
                            switch (attrib.Name)
                            {
                                case "name":
                                    iFrame.name = attrib.Value;
                                    break;
                                case "photo":
                                    iFrame.photoID = attrib.Value;
                                    break;
                            }
                        }
                        m.images.Add(iFrame);
                        break;

                    case "primitive":
                        // Added to the motion before its attributes are read; the list holds this
                        // same object, so the later assignments still show through it.
                        Primitive prim = new Primitive();
                        m.primitives.Add(prim);
                        // The primitive-level duration passed to every child animation that lacks
                        // its own. Example: a primitive with duration="30" holding a pos with only
                        // toX="5" and an opacity with duration="10" gives durations 30 and 10;
                        // with no duration anywhere, both get 1.
                        Int32 defaultDuration = 1;
                        foreach (XmlAttribute attrib in item.Attributes)
                        {
                            switch (attrib.Name)
                            {
                                case "frame":
                                    prim.startFrame= Int32.Parse(attrib.Value);
                                    break;
                                case "image":
                                    prim.imageName = attrib.Value;
                                    break;
                                case "duration":
                                    defaultDuration = Int32.Parse(attrib.Value);
                                    break;
                            }
                        }






                        {
                            XmlNodeList AnimationNodes = item.ChildNodes;

                            foreach (XmlNode animationPath in AnimationNodes)  // path could only be one of "pos", "size", or "opacity"
                            {

                                switch (animationPath.Name)
                                {
                                    case "pos": //"pos" 
                                        {

                                            // The duration is defaulted before the attributes are
                                            // read, so an explicit duration attribute overwrites
                                            // it.
                                            Animation aniPos = new Animation();
                                            prim.animations.Add(aniPos);
                                            aniPos.duration = defaultDuration;
                                            foreach (XmlAttribute attrib in animationPath.Attributes)
                                            {
                                                switch (attrib.Name)
                                                {
                                                    case "fromX":
                                                        // Position values go through Int32.Parse and are
                                                        // stored as doubles, so "12" becomes 12.0 while
                                                        // "12.5" throws FormatException; size and opacity
                                                        // accept decimals.
                                                        aniPos.fromX = Int32.Parse(attrib.Value);
                                                        break;
                                                    case "toX":
                                                        aniPos.toX = Int32.Parse(attrib.Value);
                                                        break;
                                                    case "fromY":
                                                        aniPos.fromY = Int32.Parse(attrib.Value);
                                                        break;
                                                    case "toY":
                                                        aniPos.toY = Int32.Parse(attrib.Value);
                                                        break;
                                                    case "duration":
                                                        aniPos.duration = Int32.Parse(attrib.Value);
                                                        break;
                                                }

                                            }

                                        }
                                        break;

                                    case "size":  // node "size"
                                        {
                                            // The from and to attributes feed fromSize and toSize,
                                            // parsed with the invariant culture like photo size.
                                            Animation aniSize = new Animation();
                                            prim.animations.Add(aniSize);
                                            aniSize.duration = defaultDuration;
                                            foreach (XmlAttribute attrib in animationPath.Attributes)
                                            {
                                                switch (attrib.Name)
                                                {
                                                    case "from":
                                                        aniSize.fromSize = Double.Parse(attrib.Value, CultureInfo.InvariantCulture);
                                                        break;
                                                    case "to":
                                                        aniSize.toSize = Double.Parse(attrib.Value, CultureInfo.InvariantCulture);
                                                        break;
                                                    case "duration":
                                                        aniSize.duration = Int32.Parse(attrib.Value);
                                                        break;
                                                }

                                            }

                                        }
                                        break;


                                    case "opacity":
                                        {

                                            // Uses the same from and to attribute names as size;
                                            // only the element name decides that they fill the
                                            // opacity fields.
                                            Animation aniOpacity = new Animation();
                                            prim.animations.Add(aniOpacity);
                                            aniOpacity.duration = defaultDuration;
                                            foreach (XmlAttribute attrib in animationPath.Attributes)
                                            {
                                                switch (attrib.Name)
                                                {
                                                    case "from":
                                                        aniOpacity.fromOpacity = Double.Parse(attrib.Value, CultureInfo.InvariantCulture);
                                                        break;
                                                    case "to":
                                                        aniOpacity.toOpacity = Double.Parse(attrib.Value, CultureInfo.InvariantCulture);
                                                        break;
                                                    case "duration":
                                                        aniOpacity.duration = Int32.Parse(attrib.Value);
                                                        break;
                                                }

                                            }
                                        }
                                        break;

                                }




                            }

                        }
                        break;
                }
            }

            return true;
        }

        // parse root 'Gartelix' element node to Scenarios, Sequencesets and Motions
        private bool parseGartelixElement(XmlNode node)
        {
            // Returns false when nothing was parsed. Unrecognised elements, such as comments, are
            // skipped. The loop stops at the first false result, which in practice only a
            // nested SlideshowML with no usable content returns.
            bool result = false;
            XmlNodeList itemList = node.ChildNodes;

            foreach (XmlNode item in itemList)
            {
                switch (item.Name)
                {
                    case "SlideshowML":
                        // Recursion lets SlideshowML wrappers nest to any depth, and their
                        // contents land in the same dictionaries as top-level elements.
                        result = parseGartelixElement(item);
                        break;

                    case "scenario":
                        result = parseScenario(item);
                        break;

                    case "sequenceset":
                        result = parseSequenceset(item);
                        break;
                    case "motion":
                        result = parseMotion(item);
                        break;
                    default:
                        continue;
                }
                if (!result)
                {
                    break;
                }
            }

            return result;
        }

        // load and parse theme XML file
        public bool LoadScenarioFile(string motionXMLFilePath)
        {
            // Any exception from loading or parsing is caught and reported only as false: a
            // missing file, malformed XML, a bad number, or a duplicate or missing name. Both
            // catch blocks give the same result.
            bool parseResult = false;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs or entities named by the file are not fetched
                // during Load.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(motionXMLFilePath);
                XmlElement root = xmlDoc.DocumentElement;
                // Any root other than "Gartelix" yields false with nothing parsed.
                if (root.Name == "Gartelix")
                {
                    parseResult = parseGartelixElement(root);
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                parseResult = false;
            }
            catch (Exception)
            {
                parseResult = false;
            }
            return parseResult;
        }




        /// <summary>
        /// Same root check and parse as LoadScenarioFile, for a document that is already loaded,
        /// but without a try block, so parse exceptions reach the caller.
        /// </summary>
        public bool ParseScenarioXMLDocument(XmlDocument doc)
        {
            XmlElement root = doc.DocumentElement;
            if (root.Name == "Gartelix")
            {
                if (parseGartelixElement(root) == false)
                    return false;
                else
                    return true;
            }
            return false;
        }
    }
}
