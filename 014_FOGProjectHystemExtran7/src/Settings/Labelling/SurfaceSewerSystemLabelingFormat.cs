/*
 * Formats labels for two sewer types, combined and storm, each with its own explicit colour. Text
 * symbols are built from the shared font, alignment and background settings. A colour comes from
 * the layer's renderer when InheritTypeLabelingColorsFromLayer is set and the renderer is
 * supported. Otherwise it comes from the explicit colours. The colour setters flag IsModified only
 * on a real change.
 */
using System;
using System.Drawing;
using Evdania.Extran.Data.DataObjectsEnums;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Display;


namespace FOG.Project.HystemExtran7.Settings.Labelling
{
    public class SurfaceSewerSystemLabelingFormat : LabelingFormat, ISurfaceSewerSystemLabelingFormat
    {
		private Color m_combinedColor;
		private Color m_stormColor;
		
		public SurfaceSewerSystemLabelingFormat()
        {
			CombinedColor = Color.Magenta;
			StormColor = Color.DarkBlue;
            // The setters above set IsModified, so this clears it to keep the defaults from
            // counting as edits.
            SetUnmodified();
        }

		[Fog.Application.Settings.UserSettingDescriptionProperty]
		public Color CombinedColor
		{
			get { return m_combinedColor; }
			set
			{
				// Assigning the same colour again leaves IsModified untouched.
				if (m_combinedColor != value)
				{
					m_combinedColor = value;
					IsModified = true;
				}
			}
		}

		[Fog.Application.Settings.UserSettingDescriptionProperty]
		public Color StormColor
		{
			get { return m_stormColor; }
			set
			{
				if (m_stormColor != value)
				{
					m_stormColor = value;
					IsModified = true;
				}
			}
		}

    	/// <summary>
    	/// The colour is turned into an ARGB int for the symbol, and a background is added only
    	/// when ShowBackground is set.
    	/// </summary>
    	public virtual ITextSymbol CreateTextSymbolForSubtype(ISewerSystemTypeDescription sewerType, IFogElement targetElement)
        {
    		Color color = CreateTextColorForSubtype(sewerType, targetElement);
            ITextSymbol textSymbol = GraphicalUtils.CreateTextSymbol(Font, color.ToArgb(), HorizontalAlignment, VerticalAlignment);

    		if (ShowBackground)
    			AddTextBackground(textSymbol);

            return textSymbol;
        }

		public Color CreateTextColorForSubtype(ISewerSystemTypeDescription sewerType, IFogElement targetElement)
		{
			// A null target element or a missing layer falls back to the explicit colours; the
			// layer must also cast to IGeoFeatureLayer.
			if (InheritTypeLabelingColorsFromLayer && targetElement != null && targetElement.ESRIFeatureLayer != null)
			{
				var featureLayer = (ESRI.ArcGIS.Carto.IGeoFeatureLayer)targetElement.ESRIFeatureLayer;
				if (CanDeriveColorInformationFromRenderer(featureLayer.Renderer))
				{
					return DeriveColorInformationFromRenderer(featureLayer.Renderer, sewerType);
				}
			}

			return CreateTextColorForSubtypeByExplicitSettings(sewerType);
		}

        protected bool CanDeriveColorInformationFromRenderer(ESRI.ArcGIS.Carto.IFeatureRenderer renderer)
        {
            // Only unique-value, class-breaks and simple renderers count; any other renderer, or
            // null, falls back to the explicit colours.
            return renderer != null && (renderer is ESRI.ArcGIS.Carto.IUniqueValueRenderer || 
                                        renderer is ESRI.ArcGIS.Carto.IClassBreaksRenderer ||
                                        renderer is ESRI.ArcGIS.Carto.ISimpleRenderer);
        }

		private Color DeriveColorInformationFromRenderer(ESRI.ArcGIS.Carto.IFeatureRenderer renderer, ISewerSystemTypeDescription sewerType)
        {
            var symbol = DeriveSymbolFromRenderer(renderer, sewerType);
		    return DeriveColorInformationFromSymbol(symbol);
		}

        protected ESRI.ArcGIS.Display.ISymbol DeriveSymbolFromRenderer(ESRI.ArcGIS.Carto.IFeatureRenderer renderer, ISewerSystemTypeDescription sewerType)
        {
            // Only a unique-value renderer is matched per sewer type; class-breaks and simple
            // renderers go straight to the default symbol.
            if (renderer is ESRI.ArcGIS.Carto.IUniqueValueRenderer)
            {
                var uvRenderer = (ESRI.ArcGIS.Carto.IUniqueValueRenderer)renderer;
                var delimiter = uvRenderer.FieldDelimiter;

                // The first value whose leading field parses as an int equal to the type's code
                // wins.
                for (int i = 0; i < uvRenderer.ValueCount; ++i)
                {
                    var valueStr = uvRenderer.get_Value(i);
                    var symbol = uvRenderer.get_Symbol(valueStr);
                    if (uvRenderer.FieldCount > 1)
                    {
                        // Multi-field values are joined by the delimiter, so with "|" the value
                        // "2|A" becomes "2"; empty parts are dropped, so "|2" also gives "2".
                        valueStr = valueStr.Split(new[] { delimiter }, StringSplitOptions.RemoveEmptyEntries)[0];
                    }
                    int code;
                    // Values that are not whole numbers are skipped.
                    if (int.TryParse(valueStr, out code))
                    {
                        // Found
                        if (sewerType.SewerTypeCode == code)
                            return symbol;
                    }
                }
            }

            // Reached when no value matches or the renderer is not unique-value.
            return GraphicalUtils.GetDefaultSymbol(renderer);
        }

	    /// <summary>
	    /// Any sewer type other than combined or storm throws here, so a subclass with more types
	    /// must override this.
	    /// </summary>
	    protected virtual Color CreateTextColorForSubtypeByExplicitSettings(ISewerSystemTypeDescription sewerType)
		{
			if (sewerType.SewerType == ThreeSewerSystemType.Combined)
			{
				return CombinedColor;
			}
			if (sewerType.SewerType == ThreeSewerSystemType.Storm)
			{
				return StormColor;
			}
			throw new Exception(@"Invalid pipe type");
		}

		#region ILabelingFormat Members

		public override void Assign(IFogClone originalObject)
		{
			// The fields are set directly rather than through the setters, so this copy does not
			// itself flag IsModified; the source must be an ISurfaceSewerSystemLabelingFormat.
			m_combinedColor = ((ISurfaceSewerSystemLabelingFormat)originalObject).CombinedColor;
			m_stormColor = ((ISurfaceSewerSystemLabelingFormat)originalObject).StormColor;
			
			base.Assign(originalObject);
		}

		public override IFogClone Clone()
		{
			var newFormat = new SurfaceSewerSystemLabelingFormat();
			newFormat.Assign(this);
			return newFormat;
		}

		#endregion
    }
}
