/*
 * Holds the layout settings for a set of chart bands (procedures) and loads and saves them as XML
 * through IXmlSerializable. Settings sit in private fields behind plain properties, and the bands
 * form an ordered list changed through AddBand and the two RemoveBand overloads. ReadXml and
 * WriteXml walk the same sequence of elements in the same order; reading takes elements by
 * position, not by name, and uses the stored version number to decide whether the elements added
 * in later formats are present. Both use en-US number formats, so a file reads the same on any
 * machine culture.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Quatania.CDTranslatorMgd;

namespace Quatania.CDChartElements
{
    /// <summary>
    /// class thet implements a chart style
    /// </summary>
    public class ChartStyle : IChartStyle, IXmlSerializable
    {
        /// <summary>
        /// Looked up once per instance by module name; field initializers run before the
        /// constructor body, so the constructor can use it for the default title and name.
        /// </summary>
        private IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("CDChartElements.dll");
        /// <summary>
        /// Set only by SetBackground and ReadXml and not exposed as a property; WriteXml stores
        /// only its red, green and blue bytes.
        /// </summary>
        private Color _background = Color.Black;
        private List<IChartProcedure> _procedures = new List<IChartProcedure>();
        private string _legendLayerName = "Standard";
        private string _legendStyle = "Standard";
        private string _labelsLayerName = "Standard";
        private string _labelsStyle = "Standard";
        private float _scale = 1.0F;
        /// <summary>
        /// Saved as ScalaXCAD, and read back only from files of version 1.2 or later; older files
        /// leave the value already here.
        /// </summary>
        private int _CADscale = 1000;
        private float _firstProg;
        private float _lastProg = 1000.0F;        
        private string _title = "";
        /// <summary>
        /// Replaced by the value ReadXml reads, and set to "1.3" by every WriteXml call before it
        /// is written.
        /// </summary>
        private string _version = "1.1";
        private string _name = "";
        private float _stepH = 100.0F;
        /// <summary>
        /// Stays 0 on a new instance; ReadXml changes it only for files of version 1.3 or later.
        /// </summary>
        private float _maxRangeProgLayout;
        private float _legendTextHeight = 10.0F;
        /// <summary>
        /// Neither these lists nor their contents are written or read by the XML methods.
        /// </summary>
        private List<string> _textStyleNames = new List<string>();
        private List<string> _lineTypeNames = new List<string>();

        #region PROPERTIES

        /// <summary>
        /// Gets or sets the procedures list
        /// </summary>
        public List<IChartProcedure> Procedures
        {
            get { return this._procedures; }
            // The setter stores the list as given; ReadXml clears and refills this same list
            // object, so a list assigned here is emptied by the next load.
            set { this._procedures = value; }
        }    

        /// <summary>
        /// Gets or sets the layer label
        /// </summary>
        public string LegendLayerName
        {
            get
            {
                return _legendLayerName;
            }

            set
            {
                _legendLayerName = value;
            }
        }

        /// <summary>
        /// Gets or sets the legend style 
        /// </summary>
        public string LegendStyle
        {
            get
            {
                return _legendStyle;
            }

            set
            {
                _legendStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the label layer name
        /// </summary>
        public string LabelsLayerName
        {
            get
            {
                return _labelsLayerName;
            }

            set
            {
                _labelsLayerName = value;
            }
        }

        /// <summary>
        /// Gets or sets the label style
        /// </summary>
        public string LabelsStyle
        {
            get
            {
                return _labelsStyle;
            }

            set
            {
                _labelsStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the scale
        /// </summary>
        public float Scale
        {
            get
            {
                return _scale;
            }

            set
            {
                _scale = value;
            }
        }

        /// <summary>
        /// Gets or sets the scale when drawn on CAD 
        /// </summary>
        public int CADScale
        {
            get
            {
                return _CADscale;
            }

            set
            {
                _CADscale = value;
            }
        }

        /// <summary>
        /// Gets or sets the first progressiva
        /// </summary>
        public float FirstProg
        {
            get
            {
                return _firstProg;
            }

            set
            {
                _firstProg = value;
            }
        }

        /// <summary>
        /// Gets or sets the last progressiva
        /// </summary>
        public float LastProg
        {
            get
            {
                return _lastProg;
            }

            set
            {
                _lastProg = value;
            }
        }

        /// <summary>
        /// Gets or sets the style title
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }

            set
            {
                _title = value;
            }
        }

        /// <summary>
        /// Gets or sets the version
        /// </summary>
        public string Version
        {
            get
            {
                return _version;
            }

            set
            {
                _version = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the style
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Gets or sets a horizontal step
        /// </summary>
        public float StepH
        {
            get
            {
                return _stepH;
            }

            set
            {
                _stepH = value;
            }
        }

        /// <summary>
        /// Gets or sets the MaxRangeProgLayout
        /// </summary>
        public float MaxRangeProgLayout
        {
            get
            {
                return _maxRangeProgLayout;
            }

            set
            {
                _maxRangeProgLayout = value;
            }
        }

        /// <summary>
        /// Gets or sets the legend text height
        /// </summary>
        public float LegendTextHeight
        {
            get
            {
                return _legendTextHeight;
            }

            set
            {
                _legendTextHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the TextStyleNames
        /// </summary>
        public List<string> TextStyleNames
        {
            get
            {
                return _textStyleNames;
            }

            set
            {
                _textStyleNames = value;
            }
        }

        /// <summary>
        /// Gets or sets the LineTypeNames
        /// </summary>
        public List<string> LineTypeNames
        {
            get
            {
                return _lineTypeNames;
            }

            set
            {
                _lineTypeNames = value;
            }
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Constructor
        /// </summary>
        public ChartStyle()
        {
            // ReadXml overwrites both values with those from the file.
            _title = _diz.TrMsg("Stile"); 
            _name = _diz.TrMsg("Stile"); 
        }

        /// <summary>
        /// Adds a procedure to the style
        /// </summary>
        /// <param name="chartProcedure"></param>
        public void AddBand(IChartProcedure chartProcedure)
        {
            // Appended at the end; list order is the order the bands are written to XML. Nothing
            // checks for a repeated name.
            _procedures.Add(chartProcedure);
        }

        /// <summary>
        /// Removes a procedure to the style
        /// </summary>
        /// <param name="procedure"></param>
        public void RemoveBand(string procedure)
        {
            // An empty name is ignored. Otherwise only the first band whose Name is equal
            // (case-sensitive) is removed; later bands with the same name stay, and no match
            // changes nothing.
            if (procedure != "")
            {
                int pos = -1;
                int i = 0;
                foreach (IChartProcedure item in _procedures)
                {
                    if (item.Name == procedure)
                    {
                        pos = i;
                        break;
                    }
                    i++;
                }

                // pos is still -1 when no band matched.
                if (pos >= 0)
                {
                    _procedures.RemoveAt(pos);
                }
            }
        }

        /// <summary>
        /// Removes a procedure byindex to the style
        /// </summary>
        /// <param name="index"></param>
        public void RemoveBand(int index)
        {
            // Indexes outside the list are ignored.
            if (index >= 0 && index < _procedures.Count)
            {
                _procedures.RemoveAt(index);
            }
        }

        /// <summary>
        /// Sets background
        /// </summary>
        /// <param name="argb"></param>
        public void SetBackground(int argb)
        {
            // The argument is a packed ARGB value with alpha in the top byte: bytes FF, 00, 80, C0
            // give an opaque color with R 0, G 128, B 192, while a value with a zero top byte
            // gives alpha 0.
            _background = Color.FromArgb(argb);
        }
        #endregion

        #region Xml methods
        /// <summary>
        /// Gets the Xml schema
        /// </summary>
        /// <returns></returns>
        public XmlSchema GetSchema()
        {
            // No schema is supplied.
            return null;
        }

        /// <summary>
        /// Reads an Xml schema and load data
        /// </summary>
        /// <param name="reader"></param>
        public void ReadXml(XmlReader reader)
        {
            // The en-US culture fixes '.' as decimal point and ',' as thousands separator for the
            // parsing below, matching what WriteXml writes.
            CultureInfo ctf = new CultureInfo("en-us");
            try
            {
                float versione = 0.0F;
                // Bands are cleared before parsing. If anything throws, the catch below passes it
                // on to the caller.
                _procedures.Clear();

                //read version number
                _version = reader.ReadElementString();
                // The parsed number drives the version gates below: a "1.1" file has the series
                // Codice element but no ScalaXCAD or MaxRangeProgLayout. Text that is not a number
                // throws FormatException to the caller.
                versione = float.Parse(_version, ctf);

                //Read title, name and background
                _title = reader.ReadElementString();
                _name = reader.ReadElementString();
                // Written by WriteXml as "#RRGGBB", which FromHtml turns back into an opaque
                // color.
                _background = System.Drawing.ColorTranslator.FromHtml(reader.ReadElementString());
                // Each parameterless ReadElementString takes the next element whatever its name,
                // so this order must stay exactly as WriteXml writes it; one element added on only
                // one side shifts every later value.
                _legendLayerName = reader.ReadElementString();
                _legendStyle = reader.ReadElementString();
                _labelsLayerName = reader.ReadElementString();
                _labelsStyle = reader.ReadElementString();
                // These values are written with "N1", so 1000 is stored as "1,000.0";
                // Convert.ToSingle with the en-US culture accepts the thousands separator and
                // gives 1000 back. Only one decimal survives a save and load: 12.34 is stored as
                // "12.3".
                _scale = Convert.ToSingle(reader.ReadElementString(), ctf);
                _firstProg = Convert.ToSingle(reader.ReadElementString(), ctf);
                _lastProg = Convert.ToSingle(reader.ReadElementString(), ctf);
                _legendTextHeight = Convert.ToSingle(reader.ReadElementString(), ctf);
                // Present only from version 1.2; older files keep the current CAD scale (1000 on a
                // new instance).
                if (versione >= 1.2F)
                {
                    _CADscale = Convert.ToInt32(reader.ReadElementString());
                }

                // This is the <Procedure> container. With no bands WriteXml produces <Procedure
                // />, which ReadStartElement consumes whole and which has no end tag, so the flag
                // must be taken before that call to skip the loop and the closing read after it.
                bool isEmpty = reader.IsEmptyElement;
                reader.ReadStartElement();

                if (!isEmpty)
                {
                    // Each pass reads one <Procedura>; the loop stops at the </Procedure> end tag.
                    while (reader.IsStartElement())
                    {
                        //Create new procedure
                        IChartProcedure cp =
                            ChartElementFactory.CreateChartProcedure();

                        // Steps inside <Procedura> so the following reads take its child elements.
                        reader.ReadStartElement();

                        //Read data in chartprocedure
                        cp.Name = reader.ReadElementString();
                        cp.Description = reader.ReadElementString();
                        cp.Height = Convert.ToSingle(reader.ReadElementString(), ctf);
                        // ReadElementContentAsInt parses by XML rules, independent of culture;
                        // non-integer text throws.
                        cp.Decimals = reader.ReadElementContentAsInt();
                        cp.ScaleY = Convert.ToDouble(reader.ReadElementString(), ctf);
                        cp.MaxVal = Convert.ToDouble(reader.ReadElementString(), ctf);
                        cp.MinVal = Convert.ToDouble(reader.ReadElementString(), ctf);
                        cp.LabelTxtHeight = Convert.ToDouble(reader.ReadElementString(), ctf);
                        // The stored integer is cast back without a range check, so a number
                        // outside CDChartType is kept as it is.
                        cp.ChartType =
                            (CDChartType)reader.ReadElementContentAsInt();
                        cp.ProcCode = reader.ReadElementContentAsInt();
   
                        cp.TextStyle =
                            (ChartTextStyle)reader.ReadElementContentAsInt();
                        // Boolean.Parse accepts "True" and "False" in any letter case, as
                        // bool.ToString writes them; any other text throws.
                        string val = reader.ReadElementString();
                        cp.ShowDescription = Boolean.Parse(val);
                        // Enters the <Serie> container. Each loop pass below reads one
                        // <DatiSerie>. An empty <Serie/> has no end tag of its own.
                        bool serieVuota = reader.IsEmptyElement;
                        reader.ReadStartElement();

                        //Read all series for the procedure
                        while (reader.IsStartElement())
                        {
                            //Creates a new chart serie
                            IChartSerie serie =  ChartElementFactory.CreateChartSerie(); 

                            // The returned text is overwritten at once; the call moves the reader
                            // past the <DatiSerie> start tag onto its first child.
                            val = reader.ReadString();
                            //Read data for the serie
                            val = reader.ReadElementString();
                            serie.Name = val;
                            val = reader.ReadElementString();
                            serie.Description = val;
                            val = reader.ReadElementString();
                            // Only this exact text is replaced by "Scenario Corrente"; every other
                            // group name is kept unchanged.
                            if (val == "Current Scenario")
                            {
                                serie.GroupName = "Scenario Corrente";
                            }
                            else
                            {
                                serie.GroupName = val;
                            }
                            val = reader.ReadElementString();
                            serie.SerieLineType = val;
                            val = reader.ReadElementString();
                            // A 7-character value is taken as "#RRGGBB". Otherwise the
                            // "(index),r,g,b" form written by WriteXml is expected:
                            // "(3),255,0,128" gives ColorIndex 3 and RGB 255, 0, 128. Any other
                            // shape leaves the serie's default color and index.
                            if (val.Length == 7)
                            {
                                serie.SerieColor = System.Drawing.ColorTranslator.FromHtml(val);
                            }
                            else
                            {
                                string[] token = val.Split(new Char[] { ',' });
                                if (token.Length == 4)
                                {
                                    byte parsed = 0;
                                    // The parentheses are trimmed from the first token, so "(3)"
                                    // becomes "3". A token that is not a byte, such as "300" or an
                                    // empty one, gives 0.
                                    byte.TryParse(token[0].Trim(new Char[] { '(' }).Trim(new Char[] { ')' }), out parsed);
                                    byte colorIndex = parsed;

                                    parsed = 0;
                                    byte.TryParse(token[1], out parsed);
                                    byte r = parsed;

                                    parsed = 0;
                                    byte.TryParse(token[2], out parsed);
                                    byte g = parsed;

                                    parsed = 0;
                                    byte.TryParse(token[3], out parsed);
                                    byte b = parsed;

                                    // This overload always produces full opacity.
                                    serie.SerieColor = Color.FromArgb(r, g, b);
                                    serie.ColorIndex = colorIndex;
                                }
                            }
                            val = reader.ReadElementString();
                            serie.MeasureUnit = val;
                            // Present from version 1.1; older files leave the serie's default
                            // code.
                            if (versione >= 1.1F)
                            {
                                val = reader.ReadElementString();
                                serie.Code = val;
                            }

                            //Add to the list 
                            cp.AddChartSerie(serie);

                            // Closes </DatiSerie>; any child element beyond those read above makes
                            // this throw.
                            reader.ReadEndElement();
                        }

                        //Add to the procedure list
                        if (!serieVuota)
                        {
                            // An empty <Serie/> was consumed whole by ReadStartElement and has no
                            // end tag to read.
                            reader.ReadEndElement();
                        }
                        // Closes </Procedura>.
                        reader.ReadEndElement();

                        // A band is added only after it is fully read, so an exception part way
                        // leaves earlier bands in the list and this one out.
                        _procedures.Add(cp);
                    }

                    // Closes </Procedure>; skipped when the container was empty.
                    reader.ReadEndElement();
                }
                // This element follows the band list in both reader and writer.
                _stepH = Convert.ToSingle(reader.ReadElementString(), ctf);
                if (versione >= 1.3F)
                {
                    // Present from version 1.3; older files keep the current value (0 on a new
                    // instance).
                    _maxRangeProgLayout = Convert.ToSingle(reader.ReadElementString(), ctf);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes a Xml schema
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer)
        {
            CultureInfo ctf = new CultureInfo("en-us");
            try
            {
                // WriteXml always writes every element that ReadXml gates on version, so the
                // version written is the highest one ReadXml checks.
                _version = "1.3";
                writer.WriteElementString("Versione", _version);
                writer.WriteElementString("Titolo", _title);
                writer.WriteElementString("Nome", _name);
                // Only RGB is stored: R 0, G 128, B 192 becomes "#0080C0", always 7 characters.
                writer.WriteElementString("Colore", string.Format("#{0:X2}{1:X2}{2:X2}", _background.R, _background.G, _background.B));
                writer.WriteElementString("LayerLegenda", _legendLayerName);
                writer.WriteElementString("StileLegenda", _legendStyle);
                writer.WriteElementString("LayerEtichette", _labelsLayerName);
                writer.WriteElementString("StileEtichette", _labelsStyle);
                // "N1" rounds to one decimal and inserts thousands separators; ReadXml parses both
                // back with the same culture.
                writer.WriteElementString("Scala", _scale.ToString("N1", ctf));
                writer.WriteElementString("ProgressivaIniziale", _firstProg.ToString("N1", ctf));
                writer.WriteElementString("ProgressivaFinale", _lastProg.ToString("N1", ctf));
                writer.WriteElementString("AltezzaTestiLegenda", _legendTextHeight.ToString("N1", ctf));
                writer.WriteElementString("ScalaXCAD", _CADscale.ToString());
                writer.WriteStartElement("Procedure");
                foreach (IChartProcedure item in _procedures)
                {
                    writer.WriteStartElement("Procedura");
                    writer.WriteElementString("Nome", item.Name);
                    writer.WriteElementString("Descrizione", item.Description);
                    // Band values use the round-trip "R" format instead of "N1", so they are
                    // neither rounded to one decimal nor given thousands separators.
                    writer.WriteElementString("Altezza", item.Height.ToString("R", ctf));
                    writer.WriteElementString("Decimali", item.Decimals.ToString());
                    writer.WriteElementString("ScalaY", item.ScaleY.ToString("R", ctf));
                    writer.WriteElementString("ValoreMassimo", item.MaxVal.ToString("R", ctf));
                    writer.WriteElementString("ValoreMinimo", item.MinVal.ToString("R", ctf));
                    writer.WriteElementString("AltezzaTesti", item.LabelTxtHeight.ToString("R", ctf));
                    // Enums are stored as their integer values, so renumbering CDChartType or
                    // ChartTextStyle changes what existing files mean.
                    writer.WriteElementString("TipoDiagramma", ((int)item.ChartType).ToString());
                    writer.WriteElementString("CodiceProcedura", item.ProcCode.ToString());
                    writer.WriteElementString("StileTesto", ((int)item.TextStyle).ToString());
                    writer.WriteElementString("MostraEtichette", item.ShowDescription.ToString());
                    // With no series this becomes a self-closing <Serie />, the case ReadXml
                    // handles with serieVuota.
                    writer.WriteStartElement("Serie");
                    for (int i = 0; i < item.Count(); i++)
                    {
                        writer.WriteStartElement("DatiSerie");
                        writer.WriteElementString("Nome", item[i].Name);
                        writer.WriteElementString("Descrizione", item[i].Description);
                        writer.WriteElementString("NomeGruppo", item[i].GroupName);
                        writer.WriteElementString("TipoLinea", item[i].SerieLineType);
                        // ColorIndex 3 with RGB 255, 0, 128 gives "(3),255,0,128". The shortest
                        // possible value, "(0),0,0,0", has 9 characters, so ReadXml's 7-character
                        // test never mistakes it for "#RRGGBB".
                        string color = string.Format("({0}),{1},{2},{3}", item[i].ColorIndex, item[i].SerieColor.R, item[i].SerieColor.G, item[i].SerieColor.B);
                        writer.WriteElementString("Colore", color);
                        writer.WriteElementString("Unita", item[i].MeasureUnit);
                        // Only these series fields are saved; points, IsVisible and IsEditable are
                        // not, so a reloaded style has series with no points and default flags.
                        writer.WriteElementString("Codice", item[i].Code);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                // Written after the band list closes, in the order ReadXml expects.
                writer.WriteElementString("PassoEttometriche", _stepH.ToString("N1", ctf));
                writer.WriteElementString("MaxRangeProgLayout", _maxRangeProgLayout.ToString("N1", ctf));
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
