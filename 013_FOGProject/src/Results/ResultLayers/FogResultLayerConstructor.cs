/*
 * Shared base for result layer constructors: holds the structure, checks that it is set, computes
 * quantile class breaks and makes legend symbols colored and sized from legend items.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using System;

namespace FOG.Project.Results.ResultLayers
{
    public abstract class FogResultLayerConstructor
    {
        public FOG.Interfaces.IFogStructure Structure { get; set; }

        protected virtual void Validate()
        {
            if (this.Structure == null)
                throw new InvalidOperationException("Structure property is null");
        }

        /// <summary>
        /// classesCount is passed by ref, so the classifier may lower it before the fallback uses
        /// it. When no breaks come back, evenly spaced edges from 0 to 100 are made instead, so 4
        /// classes give 0, 25, 50, 75, 100.
        /// </summary>
        protected double[] GenerateQuantileClassBreaks(object values, object frequencies, int classesCount)
        {
            //CREATE QUANTILE CLASS
            QuantileClass quantClass = new QuantileClass();
            quantClass.Classify(values, frequencies, ref classesCount);
            object objClassBreaks = quantClass.ClassBreaks;
            double[] result = (double[])objClassBreaks;
            //MAKE LAST BOUND GLOBAL MAX
            if (result.Length != 0)
            {
                Array arrValues = (Array)values;
                result[result.Length - 1] = (double)arrValues.GetValue(arrValues.Length - 1);
            }
            else
            {
                result = new double[classesCount + 1];
                for (int i = 0; i < classesCount + 1; i++)
                {
                    result[i] = 100d * i / classesCount;
                }
            }

            return result;
        }

        protected static void ApplyLegendItemSizeToSymbol(IFogResultLegendItem legendItem, ISymbol symbol)
        {
            // Only explicit sizes are applied: markers get it as Size, lines as Width, and any
            // other symbol, such as a fill, is left unchanged.
            if (legendItem.Size != FOGResultLegendItem.UNDEFINED_SIZE)
            {
                if (symbol is IMarkerSymbol)
                {
                    ((IMarkerSymbol)symbol).Size = legendItem.Size;
                }
                else if (symbol is ILineSymbol)
                {
                    ((ILineSymbol)symbol).Width = (double)legendItem.Size;
                }
            }
        }

        /// <summary>
        /// Inherited mode takes the symbol from the base layer through the legend and recolors it
        /// only for markers and lines, so other symbols keep their own color; otherwise the
        /// provider builds a default symbol in the item's color.
        /// </summary>
        protected ISymbol GetColoredSymbol(IFeatureLayer baseLayer, IFOGResultLayerLegend legend, esriGeometryType classGeometryType, IFogResultLegendItem legendItem)
        {
            if (legend.InheritSymbolsFromBaseClass)
            {
                ISymbol symbol = legend.InheritSymbol(baseLayer);
                if (symbol is IMarkerSymbol)
                {
                    ((IMarkerSymbol)symbol).Color = (IColor)GraphicalUtils.CreateColor(legendItem.Color);
                }
                else if (symbol is ILineSymbol)
                {
                    ((ILineSymbol)symbol).Color = (IColor)GraphicalUtils.CreateColor(legendItem.Color);
                }
                return symbol;
            }
            else
            {
                return (ISymbol)legend.DefaultSymbolProvider.MakeDefaultSymbol(classGeometryType, legendItem.Color);
            }
        }

    }
}
