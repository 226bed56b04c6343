using System;

using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;
using PdfSharp.Drawing;

namespace PdfSharp.Pdf.Annotations
{
    /// <summary>
    /// Experimental!
    /// Represents a 3D object, for example from an U3D or PRC file
    /// </summary>
    public class Pdf3DAnnotation : PdfAnnotation
    {
        System.Collections.Generic.List<PdfItem> _viewDicts;

        /// <summary>
        /// Initializes a new instance of the <see cref="Pdf3DAnnotation"/> class.
        /// </summary>
        public Pdf3DAnnotation()
            : base()
        {
            Init();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Pdf3DAnnotation"/> class.
        /// </summary>
        /// <param name="document">The document.</param>
        public Pdf3DAnnotation(PdfDocument document)
            : base(document)
        {
            Init();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Pdf3DAnnotation"/> class.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="u3ddata">U3D data of the object</param>
        public Pdf3DAnnotation(PdfDocument document, byte[] u3ddata) : base(document)
        {
            Init();
            U3Ddata = u3ddata;
        }

        /// <summary>
        /// Shared by all constructors. It must run before U3Ddata is assigned, because that setter
        /// calls updateViews, which iterates _viewDicts.
        /// </summary>
        void Init()
        {
            _viewDicts = new System.Collections.Generic.List<PdfItem>();

            // Every 3D annotation is written with subtype /3D, whichever constructor ran.
            Elements.SetName("/Subtype", "/3D");
            // This setter creates the /3DA dictionary with all four default entries, so the other
            // activation setters always find one to modify.
            ActivationMode = ActivationModes.ON_PART_OF_PAGE_VISIBLE;
        }

        /// <summary>
        /// Set the normal appearance of the annotation. If not set a rectangle with a red border will be shown.
        /// </summary>
        /// <value>The normal appearance.</value>
        public XForm NormalAppearance
        {
            set
            {
                // Assigning null removes the appearance entry instead of storing an empty one.
                if (value == null)
                {
                    Elements.Remove("/AP");
                    return;
                }

                PdfDictionary ap = new PdfDictionary();
                // The form is finished before it is registered with the form table, so its content
                // is complete when it becomes a form XObject.
                value.Finish();
                PdfFormXObject form = Owner.FormTable.GetForm(value);

                // Only the normal (/N) appearance is set, and any previous /AP dictionary is
                // replaced as a whole.
                ap.Elements["/N"] = form.Reference;
                Elements["/AP"] = ap;
            }
        }
        
        /// <summary>
        /// Add a 3D view of this object. At least one view must exist.
        /// </summary>
        /// <param name="viewDict">A 3d view dictionary added to the 3D annotation</param>
        public void AddViewDict(PdfItem viewDict)
        {
            _viewDicts.Add(viewDict);
            // The whole /VA array is rebuilt from the list on every call. If no 3D data is set
            // yet, this does nothing, and the U3Ddata setter applies the collected views later.
            // Views and data can therefore be set in either order.
            updateViews();
        }

        /// <summary>
        /// Create the default activation dictionary
        /// </summary>
        /// <returns>The default activation dictionary.</returns>
        public static PdfDictionary DefaultActivationDictionary()
        {
            PdfDictionary res = new PdfDictionary();
            res.Elements["/A"] = new PdfName("/PV");
            res.Elements["/AIS"] = new PdfName("/I");
            res.Elements["/D"] = new PdfName("/XD");
            res.Elements["/DIS"] = new PdfName("/I");

            return res;
        }

        /// <summary>
        /// Set the activation mode
        /// </summary>
        public ActivationModes ActivationMode
        {
            set
            {
                // This get-or-create step is repeated in each activation setter. Setting one
                // property leaves the other three entries at their current or default values.
                PdfDictionary d3da = Elements.GetDictionary("/3DA");
                if (d3da == null)
                {
                    d3da = DefaultActivationDictionary();
                    Elements.SetObject("/3DA", d3da);
                }

                switch (value)
                {
                    case ActivationModes.ON_PAGE_OPEN:
                        d3da.Elements["/A"] = new PdfName("/PO");
                        break;

                    case ActivationModes.ON_PART_OF_PAGE_VISIBLE:
                        d3da.Elements["/A"] = new PdfName("/PV");
                        break;

                    case ActivationModes.ON_EXPLICIT_ACTIVATION:
                        d3da.Elements["/A"] = new PdfName("/XA");
                        break;

                    // Reached only for integers cast to the enum that match no declared member.
                    default:
                        throw new ArgumentException("Invalid value", "value");
                }
            }
        }

        /// <summary>
        /// Set the activation state
        /// </summary>
        public ActivationStates ActivationState
        {
            set
            {
                PdfDictionary d3da = Elements.GetDictionary("/3DA");
                if (d3da == null)
                {
                    d3da = DefaultActivationDictionary();
                    Elements.SetObject("/3DA", d3da);
                }

                switch (value)
                {
                    case ActivationStates.SCRIPTS_DISABLED:
                        d3da.Elements["/AIS"] = new PdfName("/I");
                        break;

                    case ActivationStates.SCRIPTS_ENABLED:
                        d3da.Elements["/AIS"] = new PdfName("/L");
                        break;

                    default:
                        throw new ArgumentException("Invalid value", "value");
                }
            }
        }

        /// <summary>
        /// Set the behaviour when the view is deactivated
        /// </summary>
        public DeactivationModes DeactivationMode
        {
            set
            {
                PdfDictionary d3da = Elements.GetDictionary("/3DA");
                if (d3da == null)
                {
                    d3da = DefaultActivationDictionary();
                    Elements.SetObject("/3DA", d3da);
                }

                switch (value)
                {
                    case DeactivationModes.ON_PAGE_CLOSE:
                        d3da.Elements["/D"] = new PdfName("/PC");
                        break;

                    case DeactivationModes.ON_PAGE_INVISIBLE:
                        d3da.Elements["/D"] = new PdfName("/PI");
                        break;

                    case DeactivationModes.ON_EXPLICIT_DEACTIVATION:
                        d3da.Elements["/D"] = new PdfName("/XD");
                        break;

                    default:
                        throw new ArgumentException("Invalid value", "value");
                }
            }
        }

        /// <summary>
        /// Set the deactivation state
        /// </summary>
        public DeactivationStates DeactivationState
        {
            set
            {
                PdfDictionary d3da = Elements.GetDictionary("/3DA");
                if (d3da == null)
                {
                    d3da = DefaultActivationDictionary();
                    Elements.SetObject("/3DA", d3da);
                }

                switch (value)
                {
                    case DeactivationStates.UNINSTANTIATED:
                        d3da.Elements["/DIS"] = new PdfName("/U");
                        break;

                    case DeactivationStates.INSTANTIATED:
                        d3da.Elements["/DIS"] = new PdfName("/I");
                        break;

                    case DeactivationStates.LIVE:
                        d3da.Elements["/DIS"] = new PdfName("/L");
                        break;

                    default:
                        throw new ArgumentException("Invalid value", "value");
                }
            }
        }

        /// <summary>
        /// Set the 3D data
        /// </summary>
        public byte[] U3Ddata
        {
            // Each assignment creates and registers a new stream object, and /3DD then points to
            // the newest one. The bytes are stored as given and only compressed; their format is
            // not checked.
            set
            {
                PdfDictionary du3d = new PdfDictionary();
                du3d.Elements["/Type"] = new PdfName("/3D");
                du3d.Elements["/Subtype"] = new PdfName("/U3D");
                du3d.CreateStream(value);
                // Compresses the raw model bytes in the stream.
                du3d.Stream.Zip();
                document.Internals.AddObject(du3d);

                Elements.SetReference("/3DD", du3d);
                // Re-attaches the views collected so far to the new data dictionary.
                updateViews();
            }
        }

        /// <summary>
        /// Updates the views.
        /// </summary>
        protected void updateViews()
        {
            // Views live in the 3D data dictionary, not the annotation, so there is nowhere to put
            // them until /3DD exists.
            PdfDictionary d3dd = Elements.GetDictionary("/3DD");
            if (d3dd != null)
            {
                PdfArray views = new PdfArray();
                int index = 0;
                foreach (PdfItem e in _viewDicts)
                {
                    views.Elements.Add(e);
                    index++;
                }

                // Index 0 makes the first view added through AddViewDict the default view.
                d3dd.Elements["/DV"] = new PdfInteger(0);
                d3dd.Elements["/VA"] = views;
            }
        }

        internal override void WriteObject(PdfWriter writer)
        {
            base.WriteObject(writer);
        }

        internal new class Keys : PdfAnnotation.Keys
        {
            [KeyInfo(KeyType.String | KeyType.Array | KeyType.Required)]
            public const string ThreeDD = "/3DD";

            [KeyInfo(KeyType.Name | KeyType.Array | KeyType.Optional)]
            public const string ThreeDA = "/3DA";

            static DictionaryMeta meta;

            /// <summary>
            /// Lists the predefined keys of this dictionary.
            /// </summary>
            public new static DictionaryMeta Meta
            {
                get
                {
                    // The key metadata is built on first access and cached in a static field for
                    // all later uses.
                    if (meta == null)
                        meta = CreateMeta(typeof(Keys));
                    return meta;
                }
            }
        }

        internal override DictionaryMeta Meta
        {
            get { return Keys.Meta; }
        }

        /// <summary>
        /// The class to create a 3D view dictionary.
        /// </summary>
        public class Pdf3DViewDict : PdfDictionary
        {
            PdfDictionary _projection;
            PdfDictionary _lightDict;

            /// <summary>
            /// Initializes a new instance of the Pdf3DViewDict class.
            /// This kind of PdfItem can be added to a Pdf3DAnnotation.
            /// </summary>
            /// <param name="name">Name of the view 'Default view', 'Front', 'Right', 'Left', etc</param>
            /// <param name="viewTransform">The view tranform as 12 float numbers</param>
            public Pdf3DViewDict(string name, float[] viewTransform)
            {
                Elements["/Type"] = new PdfName("/3DView");
                Elements["/XN"] = new PdfString(name);
                // /M states that the view is given by the 12-number /C2W matrix below.
                Elements["/MS"] = new PdfName("/M");

                PdfArray c2w = new PdfArray();
                for (int i = 0; i < 12; i++)
                    c2w.Elements.Add(new PdfReal(viewTransform[i]));
                Elements["/C2W"] = c2w;

                // The lighting and projection dictionaries are attached here and kept in fields.
                // Later setter calls modify these same dictionaries in place instead of replacing
                // the entries.
                _lightDict = new PdfDictionary();
                Elements["/LS"] = _lightDict;
                lightingSheme = LightingSchemes.Headlamp;

                _projection = new PdfDictionary();
                Elements["/P"] = _projection;
                // Defaults to a perspective projection with a field of view of 90.
                PerspectiveProjection(90);
            }

            /// <summary>
            /// The types of predefined light schemes
            /// </summary>
            public enum LightingSchemes
            {
                Artwork,
                None,
                White,
                Day,
                Night,
                Hard,
                Primary,
                Blue,
                Red,
                Cube,
                CAD,
                Headlamp
            }

            /// <summary>
            /// Sets the projection to perpective with a given field of view
            /// </summary>
            /// <param name="fov">The field of view</param>
            public void PerspectiveProjection(float fov)
            {
                // Only /Subtype and /FOV are written. Keys left by an earlier
                // OrthographicProjection call stay in the dictionary.
                _projection.Elements["/Subtype"] = new PdfName("/P");
                _projection.Elements["/FOV"] = new PdfReal(fov);
            }

            /// <summary>
            /// Sets the projection to orthographic with a given scale factor
            /// </summary>
            /// <param name="scale_factor">The scale factor</param>
            public void OrthographicProjection(float scale_factor)
            {
                // Keys left by an earlier PerspectiveProjection call, such as /FOV, are not
                // removed.
                _projection.Elements["/Subtype"] = new PdfName("/O");
                _projection.Elements["/OS"] = new PdfReal(scale_factor);
                _projection.Elements["/CS"] = new PdfName("/XNF");
                _projection.Elements["/F"] = new PdfReal(-1);
                _projection.Elements["/N"] = new PdfReal(1);
            }

            /// <summary>
            /// Sets the lighting sheme.
            /// </summary>
            /// <value>The lighting sheme.</value>
            public LightingSchemes lightingSheme
            {
                set
                {
                    switch (value)
                    {
                        case LightingSchemes.Artwork: _lightDict.Elements["/Subtype"] = new PdfName("/Artwork"); break;
                        case LightingSchemes.None: _lightDict.Elements["/Subtype"] = new PdfName("/None"); break;
                        case LightingSchemes.White: _lightDict.Elements["/Subtype"] = new PdfName("/White"); break;
                        case LightingSchemes.Day: _lightDict.Elements["/Subtype"] = new PdfName("/Day"); break;
                        case LightingSchemes.Night: _lightDict.Elements["/Subtype"] = new PdfName("/Night"); break;
                        case LightingSchemes.Hard: _lightDict.Elements["/Subtype"] = new PdfName("/Hard"); break;
                        case LightingSchemes.Primary: _lightDict.Elements["/Subtype"] = new PdfName("/Primary"); break;
                        case LightingSchemes.Blue: _lightDict.Elements["/Subtype"] = new PdfName("/Blue"); break;
                        case LightingSchemes.Red: _lightDict.Elements["/Subtype"] = new PdfName("/Red"); break;
                        case LightingSchemes.Cube: _lightDict.Elements["/Subtype"] = new PdfName("/Cube"); break;
                        case LightingSchemes.CAD: _lightDict.Elements["/Subtype"] = new PdfName("/CAD"); break;
                        case LightingSchemes.Headlamp: _lightDict.Elements["/Subtype"] = new PdfName("/Headlamp"); break;
                        // Reached only for integers cast to the enum that match no declared
                        // member.
                        default: throw new ArgumentException("Invalid value", "value");
                    }
                }
            }

            /// <summary>
            /// Sets the center of orbit
            /// </summary>
            /// <value>The center of orbit.</value>
            public float CenterOfOrbit
            {
                set
                {
                    Elements["/CO"] = new PdfReal(value);
                }
            }

            /// <summary>
            /// Sets the background color
            /// </summary>
            /// <param name="r">The r value</param>
            /// <param name="g">The g value</param>
            /// <param name="b">The b value</param>
            public void Background(float r, float g, float b)
            {
                // Each call replaces the whole /BG dictionary. The components are stored
                // unchanged, with no range check.
                PdfDictionary bg = new PdfDictionary();
                PdfArray col = new PdfArray();
                col.Elements.Add(new PdfReal(r));
                col.Elements.Add(new PdfReal(g));
                col.Elements.Add(new PdfReal(b));
                bg.Elements["/C"] = col;
                Elements["/BG"] = bg;
            }
        }

        /// <summary>
        /// Activation modes.
        /// </summary>
        public enum ActivationModes
        {
            /// <summary>
            /// The animation is processed when the page it is on gets opened.
            /// </summary>
            ON_PAGE_OPEN,

            /// <summary>
            /// The animation is processed when the page it is on becomes visible.
            /// </summary>
            ON_PART_OF_PAGE_VISIBLE,

            /// <summary>
            /// The animation is processed when explicitly actived by the user.
            /// </summary>
            ON_EXPLICIT_ACTIVATION
        }

        /// <summary>
        /// Activation states.
        /// </summary>
        public enum ActivationStates
        {
            /// <summary>
            /// Turn scripting off.
            /// </summary>
            SCRIPTS_DISABLED,

            /// <summary>
            /// Turn scripting on.
            /// </summary>
            SCRIPTS_ENABLED
        }

        /// <summary>
        /// Deactivation modes.
        /// </summary>
        public enum DeactivationModes
        {
            /// <summary>
            /// When the page the 3D is on gets closed.
            /// </summary>
            ON_PAGE_CLOSE,

            /// <summary>
            /// When the page the 3D is on gets removed from the screen.
            /// </summary>
            ON_PAGE_INVISIBLE,

            /// <summary>
            /// When the user explicitly deactivates the animation.
            /// </summary>
            ON_EXPLICIT_DEACTIVATION
        }

        /// <summary>
        /// Deactivation states.
        /// </summary>
        public enum DeactivationStates
        {
            /// <summary>
            /// The animation will not be instantiated.
            /// </summary>
            UNINSTANTIATED,

            /// <summary>
            /// The animation will be instantiated but not active.
            /// </summary>
            INSTANTIATED,

            /// <summary>
            /// The animation will be instantiated and live.
            /// </summary>
            LIVE
        }
    }
}
