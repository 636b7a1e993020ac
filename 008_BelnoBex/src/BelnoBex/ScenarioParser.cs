/*
 * Reads Gartelix XML, from a file path or an already loaded XmlDocument, and turns scenario,
 * sequenceset and motion elements into model objects stored by name. Both public entry points
 * check the root name and hand the root to parseGartelixElement. That method dispatches each
 * recognized child to a per-element parser and recurses into SlideshowML groups. Scenarios and
 * sequencesets store only the names of what they reference, so links across the three dictionaries
 * are left for later lookup by name. The motion parser builds the deepest tree: photos, images and
 * primitives, with each primitive carrying pos, size and opacity animation steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Globalization;
using System.IO;

namespace BelnoBex
{
    /// <summary>
    /// Fills three name-keyed dictionaries from Gartelix XML; one parser can load several files
    /// into the same dictionaries.
    /// </summary>
    public class ScenarioParser
    {
        /// <summary>
        /// Each dictionary is keyed by the element's name attribute; Dictionary.Add throws on a
        /// repeated name, including one that arrives from a later file loaded by the same parser.
        /// </summary>
        public Dictionary<string, Scenario> scenarios = new Dictionary<string, Scenario>();
        public Dictionary<string, Sequenceset> sequencesets = new Dictionary<string, Sequenceset>();
        public Dictionary<string, Motion> motions = new Dictionary<string, Motion>();

        /// <summary>
        /// Reads the name attribute, registers the scenario, then collects each sequenceset child's
        /// value attribute in document order; its only return is true, so failure shows up only as
        /// an exception.
        /// </summary>
        private bool parseScenario(XmlNode node) {

            Scenario scenario = new Scenario();
            foreach (XmlAttribute att in node.Attributes) {
                switch (att.Name) {
                    case "name":
                        scenario.scenarioName = att.Value;
                        break;
                }
            }

            // A scenario without a name attribute leaves scenarioName null, and Dictionary.Add
            // rejects a null key with ArgumentNullException.
            scenarios.Add(scenario.scenarioName, scenario);

            XmlNodeList scenarioChildNodeList = node.ChildNodes;
            foreach (XmlNode scenarioChildNode in scenarioChildNodeList) {
                switch (scenarioChildNode.Name) {
                    case "sequenceset":
                        // Only the value attribute counts; a sequenceset child without one adds no
                        // entry.
                        foreach (XmlAttribute att in scenarioChildNode.Attributes) {
                            switch (att.Name) {
                                case "value":
                                    scenario.sequencesets.Add(att.Value);
                                    break;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Mirrors parseScenario: registers by name, then collects each motion child's value
        /// attribute in document order, returning true unless something throws.
        /// </summary>
        private bool parseSequenceset(XmlNode node) {

            Sequenceset sequenceset = new Sequenceset();
            foreach (XmlAttribute att in node.Attributes){
                switch (att.Name) {
                    case "name":
                        sequenceset.seqencesetName = att.Value;
                        break;
                }
            }

            sequencesets.Add(sequenceset.seqencesetName, sequenceset);

            XmlNodeList sequencesetChildNodeList = node.ChildNodes;
            foreach (XmlNode sequencesetChildNode in sequencesetChildNodeList) {
                switch (sequencesetChildNode.Name) {
                    case "motion":
                        foreach (XmlAttribute att in sequencesetChildNode.Attributes) {
                            switch (att.Name) {
                                case "value":
                                    sequenceset.motions.Add(att.Value);
                                    break;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Registers the motion by name and length, then turns photo, image and primitive children
        /// into objects in document order; other child names are ignored.
        /// </summary>
        private bool parseMotion(XmlNode node) {

            Motion motion = new Motion();

            foreach (XmlAttribute att in node.Attributes) {
                switch (att.Name) {
                    case "name":
                        motion.motionName = att.Value;
                        break;
                    case "length":
                        // int.Parse uses the current culture and throws on text such as "12.5";
                        // the exception propagates to the caller.
                        motion.length = int.Parse(att.Value);
                        break;
                }
            }

            // The motion is registered before its children are parsed, so if a later Parse call
            // throws, the half-filled motion remains in motions.
            motions.Add(motion.motionName, motion);


			XmlNodeList nodeList = node.ChildNodes;
			foreach ( XmlNode childNode in nodeList ) {
				switch ( childNode.Name ) {
                    case "photo": {
                        Photo photo = new Photo();
                        // This is the default when there is no size attribute. The invariant
                        // culture makes "50.5" parse the same under every system locale.
                        photo.size = 100.0;
                        foreach (XmlAttribute att in childNode.Attributes) {
                            switch (att.Name) {
                                case "name":
                                    photo.name = att.Value;
                                    break;
                                case "size":
                                    photo.size = double.Parse(att.Value, CultureInfo.InvariantCulture);
                                    break;
                            }
                        }
                        motion.photos.Add(photo);
                        break; }
					case "image": {
                        ImageFrame image = new ImageFrame();
                        foreach (XmlAttribute att in childNode.Attributes) {
                            switch (att.Name) {
                                case "name":
                                    image.name = att.Value;
                                    break;
                                case "photo":
                                    image.photoID = att.Value;
                                    break;
                            }
                        }
						motion.images.Add( image );
                        break; }
					case "primitive": {
						Primitive primitive = new Primitive();
						motion.primitives.Add( primitive );

						// The primitive-level duration defaults to 1 and seeds each animation step
						// below. For example, with duration="30", a pos child without its own
						// duration gets 30, while a size child with duration="10" gets 10.
						int duration = 1;
						foreach ( XmlAttribute att in childNode.Attributes ) {
                            switch (att.Name) {
                                case "frame":
                                    primitive.startFrame = int.Parse(att.Value);
                                    break;
                                case "image":
                                    primitive.imageName = att.Value;
                                    break;
                                case "duration":
                                    duration = int.Parse(att.Value);
                                    break;
                            }
                        }

						XmlNodeList animationList = childNode.ChildNodes;
						// Each pos, size or opacity child becomes its own Animation, so one pos
						// and one opacity child give two steps, each with only its own has* flags
						// set; other child names are skipped.
						foreach ( XmlNode animeNode in animationList ) {
							switch ( animeNode.Name ) {
								case "pos":
                                        Animation animationP = new Animation();
                                        primitive.animations.Add(animationP);
                                        animationP.duration = duration;
                                        foreach (XmlAttribute att in animeNode.Attributes)
                                        {
                                            switch (att.Name)
                                            {
                                                case "fromX":
                                                    // Position values go through int.Parse, so "10.5"
                                                    // throws even though the properties are double; the
                                                    // int widens to double on assignment.
                                                    animationP.fromX = int.Parse(att.Value);
                                                    break;
                                                case "toX":
                                                    animationP.toX = int.Parse(att.Value);
                                                    break;
                                                case "fromY":
                                                    animationP.fromY = int.Parse(att.Value);
                                                    break;
                                                case "toY":
                                                    animationP.toY = int.Parse(att.Value);
                                                    break;
                                                case "duration":
                                                    animationP.duration = int.Parse(att.Value);
                                                    break;
                                            }
                                        }
									break;
								case "size":
									Animation animationS = new Animation();
									primitive.animations.Add( animationS );
									animationS.duration = duration;
                                    foreach (XmlAttribute att in animeNode.Attributes)
                                    {
                                        switch (att.Name)
                                        {
                                            case "from":
                                                // Size and opacity accept fractional text parsed
                                                // with the invariant culture, e.g. from="0.5"
                                                // becomes 0.5.
                                                animationS.fromSize = double.Parse(att.Value, CultureInfo.InvariantCulture);
                                                break;
                                            case "to":
                                                animationS.toSize = double.Parse(att.Value, CultureInfo.InvariantCulture);
								                break;
                                            case "duration":
                                                animationS.duration = int.Parse(att.Value);
                                                break;
                                        }
                                    }
									break;
                                case "opacity":
                                        Animation animationO = new Animation();
                                        primitive.animations.Add(animationO);
                                        animationO.duration = duration;
                                        foreach (XmlAttribute att in animeNode.Attributes)
                                        {
                                            switch (att.Name)
                                            {
                                                case "from":
                                                    animationO.fromOpacity = double.Parse(att.Value, CultureInfo.InvariantCulture);
                                                    break;
                                                case "to":
                                                    animationO.toOpacity = double.Parse(att.Value, CultureInfo.InvariantCulture);
                                                    break;
                                                case "duration":
                                                    animationO.duration = int.Parse(att.Value);
                                                    break;
                                            }
                                        }
                                    break;
							}
						}
						break; }
				}
			}

            return true;
        }

        /// <summary>
        /// Walks top-level children and nested SlideshowML groups; skips other elements, stops at the
        /// first false result, and returns false when nothing was parsed.
        /// </summary>
        private bool parseGartelixElement( XmlNode node ) {
            // Starts false, so a node with no recognized children reports failure. The per-element
            // parsers shown return true or throw, so the result is true once any recognized child
            // parses.
            bool isSuccess = false;
            XmlNodeList nodeList = node.ChildNodes;
            foreach ( XmlNode childNode in nodeList ) {
                switch ( childNode.Name ) {
                    case "SlideshowML":
                        // A nested SlideshowML group with no recognized children returns false and
                        // ends parsing of its remaining siblings.
                        isSuccess = parseGartelixElement(childNode);
                        break;
                    case "scenario":
                        isSuccess = parseScenario( childNode );
                        break;
                    case "sequenceset":
                        isSuccess = parseSequenceset( childNode );
                        break;
                    case "motion":
                        isSuccess = parseMotion( childNode );
                        break;
                    default:
                        // continue skips the failure check below, so unrecognized elements never
                        // change isSuccess.
                        continue;
                }
                // Elements with other names, such as comments, are skipped.
                if ( !isSuccess ) break;
            }
            return isSuccess;
        }
        /// <summary>
        /// Loads with XmlResolver set to null so resources referenced by the document are not
        /// resolved. Returns false, rather than throwing, for a missing file, malformed XML, a
        /// wrong root name or any exception from the parse methods; dictionary entries added before
        /// an exception stay in place.
        /// </summary>
        public bool LoadScenarioFile( string motionXMLFilePath ) {
            bool isSuccess = false;
            try {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load( motionXMLFilePath );
                XmlElement root = doc.DocumentElement;
                // The root name comparison is case-sensitive; any other root gives false without
                // parsing.
                if ( root.Name == "Gartelix" ) {
                    isSuccess = parseGartelixElement( root );
                }
            } catch (System.IO.FileNotFoundException) {
                isSuccess = false;
            } catch ( System.Exception ) {
                isSuccess = false;
            }
            return isSuccess;
        }

        /// <summary>
        /// Does the same job as LoadScenarioFile for a document the caller already loaded, but
        /// exceptions from parsing reach the caller instead of becoming false.
        /// </summary>
        public bool ParseScenarioXMLDocument(XmlDocument doc) {
            XmlElement root = doc.DocumentElement;
            if (root.Name == "Gartelix") {
                return parseGartelixElement(root);
            }
            return false;
        }

    }
}
