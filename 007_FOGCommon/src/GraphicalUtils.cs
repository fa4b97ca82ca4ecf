using ESRI.ArcGIS.ADF.Connection.Local;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.CartoUI;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using System;
using System.Drawing;
using System.Linq;

namespace FOG.Common
{
    /// <summary>
    /// Builds ArcObjects colors, ramps, symbols and graphic elements, and gives feature layers a
    /// class breaks renderer with one fill color per range.
    /// </summary>
    public static class GraphicalUtils
    {
        /// <summary>
        /// Create a color ramp with simple algorithm given from size
        /// </summary>
        /// <param name="size">Size of the colorramp, e.g. number of entries in the algorithmic colorramp</param>
        /// <returns>An algorithmic colorramp with esriHSVAlgorithm</returns>
        public static IColorRamp GetColorRamp(int size, IColor fromColor, IColor toColor)
        {
            return GetColorRamp(size, fromColor, toColor, esriColorRampAlgorithm.esriHSVAlgorithm);
        }

        /// <summary>
        /// Create a color ramp given size, start and end color
        /// </summary>
        public static IAlgorithmicColorRamp GetColorRamp(int size, IColor fromColor, IColor toColor, esriColorRampAlgorithm algorithm)
        {
            IAlgorithmicColorRamp ramp = new AlgorithmicColorRamp
            {
                Algorithm = algorithm,
                FromColor = fromColor, ToColor = toColor, Size = size
            };

            ramp.CreateRamp(out bool ok);

            // CreateRamp reports failure through its out flag instead of throwing, so every ramp
            // factory here returns null on failure and callers must check.
            return ok ? ramp : null;
        }

        /// <summary>
        /// Get a colorramp for the FAST-O-GEBRAUCH project
        /// </summary>
        public static IColorRamp GetFogStandardColorRamp(int size)
        {
            // Runs from green (0,128,0) to red (255,0,0) in HSV, so low classes are green and high
            // classes red.
            IColorRamp ramp = new AlgorithmicColorRamp
            {
                Size = size,
                ToColor = CreateColor(255, 0, 0),
                FromColor = CreateColor(0, 128, 0),
                Algorithm = esriColorRampAlgorithm.esriHSVAlgorithm
            };

            ramp.CreateRamp(out bool ok);

            return ok ? ramp : null;
        }

        public static IColorRamp GetRandomColorRamp(int size)
        {
            IColorRamp ramp = new RandomColorRamp {Size = size};

            ramp.CreateRamp(out bool ok);

            return ok ? ramp : null;
        }

        public static IRgbColor CreateColor(int rgb, double percentTransparency)
        {
            IRgbColor newColor = CreateColor(rgb);
            if (percentTransparency < 0)
            {
                percentTransparency = 0;
            }
            else if (percentTransparency > 100)
            {
                percentTransparency = 100;
            }

            // Maps percent transparency to an opacity byte: 0 % gives 255, 100 % gives 0, 25 %
            // gives 191.25. The clamp above keeps the value within 0..255 before it is rounded to a
            // byte.
            newColor.Transparency = (byte) Math.Round(255 - percentTransparency * 255 / 100);
            return newColor;
        }

        public static IRgbColor CreateColor(int rgb)
        {
            return new RgbColor {RGB = rgb};
        }

        public static IRgbColor CreateColor(int red, int green, int blue, double percentTransparency)
        {
            return CreateColor(GetRGBColor(red, green, blue), percentTransparency);
        }

        public static IRgbColor CreateColor(int red, int green, int blue)
        {
            return CreateColor(GetRGBColor(red, green, blue));
        }

        // AGS Red blue is reversed...
        public static int GetRGBColor(int red, int green, int blue)
        {
            // Color.FromArgb throws if any component is outside 0..255.
            Color color = Color.FromArgb(red, green, blue);
            return GetRGBColor(color);
        }

        public static int GetRGBColor(Color color)
        {
            // An OLE color holds red in the low byte, as in 0x00BBGGRR, which is the packing
            // IColor.RGB uses; pure red (255,0,0) becomes 255, not 0xFF0000.
            return ColorTranslator.ToOle(color);
        }

        public static Color Convert(IColor esriColor)
        {
            return ColorTranslator.FromOle(esriColor.RGB);
        }

        public static IRgbColor Convert(this Color color)
        {
            return CreateColor(GetRGBColor(color));
        }

        public static IElement CreateMarkerElement(IGeometry geometry, IMarkerSymbol symbol)
        {
            if (geometry != null && symbol != null)
            {
                IElement element = (IElement) new MarkerElement {Symbol = symbol};
                element.Geometry = geometry;
                return element;
            }

            return null;
        }

        public static IElement CreateTextElement(IGeometry geometry, ITextSymbol symbol, string text)
        {
            if (geometry != null && symbol != null && !string.IsNullOrEmpty(text))
            {
                IElement element = (IElement) new TextElement {Symbol = symbol, Text = text};
                element.Geometry = geometry;
                return element;
            }

            return null;
        }

        public static IElement CreateLineElement(IGeometry geometry, ILineSymbol symbol)
        {
            if (geometry != null && symbol != null)
            {
                IElement element = (IElement) new LineElement {Symbol = symbol};
                element.Geometry = geometry;
                return element;
            }

            return null;
        }

        public static IElement CreatePolygonElement(IGeometry geometry, IFillSymbol symbol)
        {
            if (geometry != null && symbol != null)
            {
                // Unlike the other element factories, this one assigns to IElement without a cast,
                // so it relies on PolygonElementClass exposing both IElement and a Symbol
                // property.
                IElement element = new PolygonElementClass {Symbol = symbol};
                element.Geometry = geometry;
                return element;
            }

            return null;
        }

        public static ISymbol CreateSimpleMarkerSymbol(
            esriSimpleMarkerStyle style, double size,
            int color, int outlineColor, double outlineSize)
        {
            return CreateSimpleMarkerSymbol(style, size, CreateColor(color), CreateColor(outlineColor), outlineSize);
        }

        public static ISymbol CreateSimpleMarkerSymbol(
            esriSimpleMarkerStyle style, double size,
            IColor color, IColor outlineColor, double outlineSize)
        {
            ISimpleMarkerSymbol s = new SimpleMarkerSymbol
            {
                Style = style, Size = size, Color = color, Angle = 0
            };

            if (outlineColor == null)
            {
                s.Outline = false;
            }
            else
            {
                s.Outline = true;
                s.OutlineColor = outlineColor;
                s.OutlineSize = outlineSize;
            }

            s.XOffset = 0;
            s.YOffset = 0;

            return (ISymbol) s;
        }

        public static ITextSymbol CreateTextSymbol(
            Font font, IColor color,
            esriTextHorizontalAlignment horizontalAlignment,
            esriTextVerticalAlignment verticalAlignment)
        {
            ITextSymbol s = new TextSymbol
            {
                HorizontalAlignment = horizontalAlignment, VerticalAlignment = verticalAlignment, Color = color
            };

            // Le ugly hack
            var converter = typeof(Converter).GetMethods()
                .Where(m => m.Name == "ToStdFont" && m.GetParameters().Length == 1 &&
                            m.GetParameters()[0].ParameterType.FullName == "System.Drawing.Font").FirstOrDefault();

            object stdFont = converter.Invoke(null, new object[] {font});
            // The font is set through reflection on the runtime type, so the COM object has to
            // expose a public Font property.
            s.GetType().GetProperty("Font").SetValue(s, stdFont);

            return s;
        }

        public static ISymbol CreateSimpleLineSymbol(esriSimpleLineStyle style, double width, int color)
        {
            return CreateSimpleLineSymbol(style, width, CreateColor(color));
        }

        public static ISymbol CreateSimpleLineSymbol(esriSimpleLineStyle style, double width, IColor color)
        {
            return (ISymbol) new SimpleLineSymbol
            {
                Style = style, Width = width, Color = color
            };
        }

        public static ICartographicLineSymbol CreateCartographicLineSymbol(
            ITemplate lineTemplate, double width, IColor color, bool showArrowAtTheEnd)
        {
            ICartographicLineSymbol symbol = new CartographicLineSymbol {Width = width, Color = color};
            ILineProperties properties = (ILineProperties) symbol;
            properties.Template = lineTemplate;

            if (showArrowAtTheEnd)
            {
                IMarkerSymbol arrow = new ArrowMarkerSymbol();
                arrow.Color = color;

                ISimpleLineDecorationElement simpleLineDecorationElement = new SimpleLineDecorationElement();
                simpleLineDecorationElement.MarkerSymbol = arrow;
                // Position 1 is the end of the line, where the arrow goes; 0 would be the start.
                simpleLineDecorationElement.AddPosition(1);

                ILineDecoration lineDecoration = new LineDecoration();
                lineDecoration.AddElement((ILineDecorationElement) simpleLineDecorationElement);

                properties.LineDecoration = lineDecoration;
            }

            return symbol;
        }

        public static ITemplate CreateLineTemplateForSimpleStyle(esriSimpleLineStyle style)
        {
            ITemplate template = new Template();

            // Pattern lengths are multiples of Interval: dash 3 on / 1 off, dot 1 on / 1 off.
            // Solid or any other style leaves the template with no pattern.
            template.Interval = 1.0;
            if (style == esriSimpleLineStyle.esriSLSDot)
            {
                template.AddPatternElement(1, 1);
            }
            else if (style == esriSimpleLineStyle.esriSLSDash)
            {
                template.AddPatternElement(3, 1);
            }
            else if (style == esriSimpleLineStyle.esriSLSDashDot)
            {
                template.AddPatternElement(3, 1);
                template.AddPatternElement(1, 1);
            }
            else if (style == esriSimpleLineStyle.esriSLSDashDotDot)
            {
                template.AddPatternElement(3, 1);
                template.AddPatternElement(1, 1);
                template.AddPatternElement(1, 1);
            }

            return template;
        }

        public static ISymbol CreateSimpleFillSymbol(esriSimpleFillStyle style, int color, ISymbol outline)
        {
            return CreateSimpleFillSymbol(style, CreateColor(color), outline);
        }

        public static ISymbol CreateSimpleFillSymbol(esriSimpleFillStyle style, IColor color, ISymbol outline)
        {
            return (ISymbol) new SimpleFillSymbol
            {
                Style = style, Color = color, Outline = outline as ILineSymbol
            };
        }

        public static IGradientFillSymbol CreateGradientFillSymbol(
            IColor startColor, IColor endColor, int numberOfIntervals)
        {
            // A zero interval count is let through here; only a negative count returns null.
            if (startColor == null || endColor == null || numberOfIntervals < 0)
            {
                return null;
            }

            IColorRamp ramp = new AlgorithmicColorRamp
            {
                FromColor = startColor, ToColor = endColor, Algorithm = esriColorRampAlgorithm.esriHSVAlgorithm
            };
            IGradientFillSymbol gradient = new GradientFillSymbol
            {
                ColorRamp = ramp,
                GradientAngle = 90,
                GradientPercentage = 0.9,
                IntervalCount = numberOfIntervals,
                Style = esriGradientFillStyle.esriGFSLinear,
                Outline = (ILineSymbol) CreateSimpleLineSymbol(esriSimpleLineStyle.esriSLSNull, 0, 0)
            };

            return gradient;
        }

        public static ISymbol CreateDefaultSymbol(esriGeometryType shapeType)
        {
            if (shapeType == esriGeometryType.esriGeometryPoint ||
                shapeType == esriGeometryType.esriGeometryMultipoint)
            {
                // Color 0 is black in OLE packing, so default markers are 8-point black circles
                // without an outline; an RGB of 0 still builds an outline color, with width 0.
                return CreateSimpleMarkerSymbol(esriSimpleMarkerStyle.esriSMSCircle, 8, 0, 0, 0);
            }
            else if (shapeType == esriGeometryType.esriGeometryPolyline)
            {
                return CreateSimpleLineSymbol(esriSimpleLineStyle.esriSLSSolid, 1, 0);
            }
            else if (shapeType == esriGeometryType.esriGeometryPolygon)
            {
                // Polygons get a hollow fill and a 1-point black border, so the features
                // underneath stay visible.
                return CreateSimpleFillSymbol(esriSimpleFillStyle.esriSFSNull, 0,
                    CreateSimpleLineSymbol(esriSimpleLineStyle.esriSLSSolid, 1, 0));
            }

            return null;
        }

        public static ISymbol GetDefaultSymbol(this IFeatureLayer featureLayer)
        {
            if (featureLayer != null)
            {
                // The layer must implement IGeoFeatureLayer or this cast throws. The renderer's
                // symbol takes precedence, and the geometry-type default is used only when the
                // renderer gives none.
                ISymbol symbol = GetDefaultSymbol(((IGeoFeatureLayer) featureLayer).Renderer);
                if (symbol != null)
                {
                    return symbol;
                }
            }

            if (featureLayer == null || featureLayer.FeatureClass == null)
            {
                return null;
            }

            return CreateDefaultSymbol(featureLayer.FeatureClass.ShapeType);
        }

        public static ISymbol GetDefaultSymbol(IFeatureRenderer featureRenderer)
        {
            if (featureRenderer != null)
            {
                if (featureRenderer is ISimpleRenderer)
                {
                    return ((ISimpleRenderer) featureRenderer).Symbol;
                }

                if (featureRenderer is IClassBreaksRenderer)
                {
                    // Assumes the renderer has at least one break; index 0 is the lowest class.
                    return ((IClassBreaksRenderer) featureRenderer).Symbol[0];
                }

                if (featureRenderer is IUniqueValueRenderer)
                {
                    IUniqueValueRenderer uniqueValueRenderer = (IUniqueValueRenderer) featureRenderer;
                    // Falls back to the first value's symbol only if there is no default symbol
                    // and at least one value exists. With zero values, the null default is
                    // returned.
                    if (uniqueValueRenderer.DefaultSymbol != null || uniqueValueRenderer.ValueCount == 0)
                    {
                        return uniqueValueRenderer.DefaultSymbol;
                    }

                    return uniqueValueRenderer.Symbol[uniqueValueRenderer.Value[0]];
                }

                if (featureRenderer is IBivariateRenderer)
                {
                    // Layered renderers are followed down to the renderer that holds the symbols.
                    return GetDefaultSymbol(((IBivariateRenderer) featureRenderer).MainRenderer);
                }

                if (featureRenderer is IFOGDirectionLineRenderer)
                {
                    return GetDefaultSymbol(((IFOGDirectionLineRenderer) featureRenderer).BaseRenderer);
                }
            }

            return null;
        }

        /// <summary>
        /// Equal interval is the simplest form of dividing the area spreading over the domain 
        /// of the data to NN equal parts where NN is the number of classes that are set. Then, 
        /// according to each class, geometry of every feature (e.g. polygons) in the layer will
        /// be colored using a simple linear increasing algorithm for the color combination. 
        /// IAlgorithmicColorRamp.Algorithm is set to esriColorRampAlgorithm.esriCIELabAlgorithm
        /// </summary>
        /// <param name="layer">A feature layer passed by reference. A new renderer will be assigned to this feature layer</param>
        /// <param name="classificationFieldName">A field name as a String; should exist in the layer's fields</param>
        /// <param name="numberOfClasses">Number of classes for partitioning</param>
        /// <param name="fromColor">Start color for the color ramp</param>
        /// <param name="toColor">End color for the color ramp</param>
        /// <param name="outlineEnabled">True / False for whether the polygons' outlines should be drawn or not</param>
        /// <param name="decimalPlaces">Decimal places where the results are rounded to.</param>
        public static void AssignEqualClassBreaksToLayer(
            ref IFeatureLayer layer, string classificationFieldName,
            int numberOfClasses, IColor fromColor, IColor toColor, bool outlineEnabled, int decimalPlaces)
        {
            IClassifyGEN classify = new EqualIntervalClass();
            AssignClassBreaksToLayerUsingSimpleColorRamp(ref layer, classificationFieldName, classify,
                numberOfClasses, fromColor, toColor, outlineEnabled, decimalPlaces);
        }

        /// <summary>
        /// This methods assigns class breaks (which are derived from a classification algorithm)
        /// to a layer's renderer. It is now possible to supply different classification algorithms
        /// such as NaturalBreaks or Maximum Breaks or...
        /// </summary>
        /// <param name="layer">Layer to be classified</param>
        /// <param name="classificationFieldName">Field name that will be summarized to NumberOfClasses classes represented in the renderer</param>
        /// <param name="classify">A Classification algorithm such as StandardDeviation, Jenks, Quantile</param>
        /// <param name="numberOfClasses">Number of classes to summarize to</param>
        /// <param name="fromColor">startColor of the color ramp</param>
        /// <param name="toColor">endColor of the color ramp</param>
        /// <param name="outlineEnabled">draw polygon outlines? or not</param>
        /// <param name="decimalPlaces">Decimal places where the results are rounded to.</param>
        public static void AssignClassBreaksToLayerUsingSimpleColorRamp(
            ref IFeatureLayer layer, string classificationFieldName, IClassifyGEN classify,
            int numberOfClasses, IColor fromColor, IColor toColor, bool outlineEnabled, int decimalPlaces)
        {
            // The layer has to carry a feature class, and classificationFieldName must be a
            // numeric field of it, for the histogram and Classify to work.
            IFeatureClass featureClass = layer.FeatureClass;

            TableHistogram th = new TableHistogram {Table = (ITable) featureClass, Field = classificationFieldName};

            // initialize renderer for sampling values, especially for the histogram
            th.Sampling = (IDataSampling) InitializeClassBreaksRendererForFeatureLayer(layer);

            ((IHistogram) th).GetHistogram(out object dataValues, out object frequency);

            // Classify may change numberOfClasses, so it is passed by ref. The number it hands
            // back is what sizes the ramp and the mapping loop.
            classify.Classify(dataValues, frequency, ref numberOfClasses);

            // The result has numberOfClasses + 1 entries: element 0 is the data minimum and the
            // last element is the maximum.
            double[] classBreaks = (double[]) classify.ClassBreaks;

            // Round class breaks appropriately
            for (int i = 1; i < classBreaks.Length - 1; i++)
            {
                classBreaks[i] = Math.Round(classBreaks[i], decimalPlaces, MidpointRounding.AwayFromZero);
            }

            // The minimum is floored and the maximum ceiled, so the rounded range still holds
            // every value. With 2 places, 1.237 becomes 1.23 and 9.871 becomes 9.88. The factor is
            // an int, so decimalPlaces above 9 overflows it.
            int factor = (int) Math.Pow(10, decimalPlaces);
            classBreaks[0] = Math.Floor(classBreaks[0] * factor) / factor;
            classBreaks[classBreaks.Length - 1] = Math.Ceiling(classBreaks[classBreaks.Length - 1] * factor) / factor;

            // Create color ramp for colors to use for classbreak-renderer
            IEnumColors ramp = GetColorRamp(numberOfClasses, fromColor, toColor, esriColorRampAlgorithm.esriCIELabAlgorithm).Colors;
            // GetColorRamp returns null when CreateRamp fails, and reading .Colors would then
            // throw before this line. Reset puts Next at the first color.
            ramp.Reset();

            // Create mapping, also if amount of color in ramp != amount of class breaks 
            ClassBreakColorMapping cbcm = new ClassBreakColorMapping {MinimumBreak = classBreaks[0]};

            // Relation i covers the range from break i to break i+1, so the mapping stores the
            // upper bound for each class. classBreaks[0] is held separately as MinimumBreak.
            for (int i = 0; i < numberOfClasses; i++)
            {
                ClassBreakColorRelation cbc = new ClassBreakColorRelation
                {
                    Color = ramp.Next(), ClassBreak = classBreaks[i + 1]
                };
                cbcm.Relation.Add(cbc);
            }

            AssignDefinedClassBreaksToLayer(ref layer, classificationFieldName, cbcm, outlineEnabled);
        }

        /// <summary>
        /// This methods assigns class breaks (which are defined by a colormapping instance
        /// which holds a collection of color relations and a minimal break, respectively)
        /// to a layer's renderer.
        /// </summary>
        /// <param name="layer">Feature layer, referenced; New class breaks render will be assigned to this layer</param>
        /// <param name="classificationFieldName">Field name that will be summarized to NumberOfClasses classes represented in the renderer</param>
        /// <param name="classBreakColorMapping">Color mapping that defines the ranges of classification</param>
        /// <param name="outlineEnabled">draw polygon outlines? or not</param>
        public static void AssignDefinedClassBreaksToLayer(ref IFeatureLayer layer, string classificationFieldName,
                                               ClassBreakColorMapping classBreakColorMapping, bool outlineEnabled)
        {
            int numberOfClasses = classBreakColorMapping.Relation.Count;

            // reuse layer's renderer if it's also a ClassBreakRenderer which exists already instead of re-instantiating everything
            IClassBreaksRenderer classBreaksRenderer = InitializeClassBreaksRendererForFeatureLayer(layer);
            if (classBreaksRenderer == null) return;

            classBreaksRenderer.Field = classificationFieldName;
            // BreakCount must be set before any set_Break or set_Symbol index is used.
            classBreaksRenderer.BreakCount = numberOfClasses;
            classBreaksRenderer.MinimumBreak = classBreakColorMapping.MinimumBreak;

            IClassBreaksUIProperties UIproperties = (IClassBreaksUIProperties) classBreaksRenderer;
            // Labelling the ramp "Custom" shows in the UI that the colors were supplied, not
            // picked from a named ramp.
            UIproperties.ColorRamp = "Custom";

            for (int i = 0; i < numberOfClasses; i++)
            {
                classBreaksRenderer.set_Break(i, classBreakColorMapping.Relation[i].ClassBreak);

                if (i == 0)
                {
                    classBreaksRenderer.set_Label(i,
                        classBreaksRenderer.MinimumBreak + " - " + classBreaksRenderer.get_Break(i));
                    // LowBreak is the lower edge of class i shown in the UI: MinimumBreak for the
                    // first class and the previous break for the others.
                    UIproperties.set_LowBreak(i, classBreaksRenderer.MinimumBreak);
                }
                else
                {
                    // Make sure that the textual representation of the highest break value will be without the very-high 10000 value
                    if (i == numberOfClasses - 1 && classBreaksRenderer.get_Break(i) == 10000)
                    {
                        classBreaksRenderer.set_Label(i, "> " + classBreaksRenderer.get_Break(i - 1));
                    }
                    else
                    {
                        classBreaksRenderer.set_Label(i,
                            classBreaksRenderer.get_Break(i - 1) + " - " + classBreaksRenderer.get_Break(i));
                    }

                    UIproperties.set_LowBreak(i, classBreaksRenderer.get_Break(i - 1));
                }

                ISimpleFillSymbol newSymbol = new SimpleFillSymbol
                {
                    Color = classBreakColorMapping.Relation[i].Color
                };
                if (!outlineEnabled)
                {
                    // A null outline leaves the fill without a border; otherwise the symbol keeps
                    // its own default outline.
                    newSymbol.Outline = null;
                }

                classBreaksRenderer.set_Symbol(i, (ISymbol) newSymbol);
            }
        }

        /// <summary>
        /// If the layer's renderer is a class breaks renderer whose sampling max size is greater than the featureclass's
        /// number of rows, return the layer's renderer; else assign a new ClassBreaksRenderer with a sufficient
        /// max sample size to the layer and return it
        /// </summary>
        public static IClassBreaksRenderer InitializeClassBreaksRendererForFeatureLayer(IFeatureLayer layer)
        {
            IFeatureRenderer renderer = ((IGeoFeatureLayer) layer).Renderer;
            // The existing renderer is reused only when its sample limit is larger than the row
            // count, so every feature is sampled. A null filter counts all rows.
            if (renderer is IClassBreaksRenderer &&
                ((IDataSampling) renderer).MaxSampleSize > layer.FeatureClass.FeatureCount(null))
            {
                return renderer as IClassBreaksRenderer;
            }

            ((IGeoFeatureLayer) layer).Renderer = new ClassBreaksRendererClass
            {
                MaxSampleSize = layer.FeatureClass.FeatureCount(null) + 1
            };
            return ((IGeoFeatureLayer) layer).Renderer as IClassBreaksRenderer;
        }
    }
}
