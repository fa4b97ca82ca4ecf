/*
 * Sends each imported element to a handler chosen by its internal name, and gives pipes and
 * manholes extra bookkeeping in a shared import cache. For pipes and manholes, the cache entry is
 * marked new or updated the first time its ID is seen. Values remembered from the previous pass
 * are shifted into "imported" fields, then fresh originals are read from the buffer's stored
 * values. Pipes also get their length recalculated and a slope derived. Manholes have their
 * Storage, Soakaway and Outlet requests recorded and the fields reset. Subclasses decide what
 * counts as a pipe structure and how runoff sources and raingauges are handled.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.DataTransfer;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    /// <summary>
    /// Adds pipe and manhole cache tracking on top of the base importer, leaving three
    /// kind-specific decisions abstract.
    /// </summary>
    abstract class HeGdbImporter : HeSmartImporter
    {
        protected HeGdbImporter(IFogStructure structure, IAssociationsFactory associationsFactory)
            : base(structure, associationsFactory)
        {
        }

        /// <summary>
        /// The checks run in a fixed order and the first match wins; anything unmatched falls
        /// through to the base implementation. Every specialised branch casts the row buffer to
        /// IFeatureBuffer, so those element kinds must arrive as feature buffers.
        /// </summary>
        protected override bool CustomActions(IFogElement fogElement, IRowBuffer featureBuffer, IRow externalRow)
        {
            if (IsPipe(fogElement))
            {
                return PipeCustomAction(fogElement, (IFeatureBuffer) featureBuffer, externalRow);
            }

            if (IsRunoffSource(fogElement))
            {
                return RunoffSourceCustomAction(fogElement, (IFeatureBuffer) featureBuffer);
            }

            if (IsPipeStructure(fogElement))
            {
                return ValidatePipeStructure(fogElement, (IFeatureBuffer) featureBuffer, externalRow);
            }

            if (IsManhole(fogElement))
            {
                return ManholeCustomAction(fogElement, (IFeatureBuffer) featureBuffer, externalRow);
            }

            if (IsManholeStructure(fogElement))
            {
                return ManholeElementCustomAction(fogElement, (IFeatureBuffer) featureBuffer, externalRow);
            }

            if (IsConnectionPoint(fogElement))
            {
                return ConnectionPointsCustomAction(fogElement, (IFeatureBuffer) featureBuffer);
            }

            // Raingauges are matched by name here rather than through a helper predicate.
            if (fogElement.InternalName == "Raingauge")
            {
                return RaingaugeCustomAction(fogElement, (IFeatureBuffer) featureBuffer);
            }

            return base.CustomActions(fogElement, featureBuffer, externalRow);
        }

        /// <summary>
        /// Whether an element is a runoff source is decided by the catchment model, not by its
        /// name.
        /// </summary>
        bool IsRunoffSource(IFogElement fogElement)
        {
            return Structure.Catchment.CatchmentModel.IsRunoffSource(fogElement);
        }

        /// <summary>
        /// These names identify structures that belong to a manhole and go to the manhole-element
        /// handler.
        /// </summary>
        bool IsManholeStructure(IFogElement fogElement)
        {
            return fogElement.InternalName == "Basin"
                   || fogElement.InternalName == "Outlet"
                   || fogElement.InternalName == "Soakaway";
        }

        bool IsManhole(IFogElement fogElement)
        {
            return fogElement.InternalName == "Manhole";
        }

        bool IsPipe(IFogElement fogElement)
        {
            return fogElement.InternalName == "Pipe";
        }

        bool IsConnectionPoint(IFogElement fogElement)
        {
            return fogElement.InternalName == "ConnectionPoint";
        }

        /// <summary>
        /// Returns false without touching the cache when the base pipe handling rejects the row;
        /// otherwise it always returns true.
        /// </summary>
        protected override bool PipeCustomAction(IFogElement pipeElement, IFeatureBuffer featureBuffer, IRow externalRow)
        {
            if (!base.PipeCustomAction(pipeElement, featureBuffer, externalRow))
            {
                return false;
            }

            // Length is recalculated first because the slope step below reads the Length field.
            CalculatePipeLength(pipeElement, featureBuffer);

            var pipeId = (string) featureBuffer.GetRowValue(pipeElement.Fields.IDField.ESRIIndex);
            var pipeInfo = (HeImportPipeInfo) Cache.TryGetPipe(pipeId);

            // Both flags stay false when the pipe is already cached, so a repeated ID keeps the
            // status it got on first sight.
            bool isAdded = false;
            bool isUpdated = false;
            if (pipeInfo == null)
            {
                pipeInfo = (HeImportPipeInfo) PipeInfoFactory.Create(pipeElement, featureBuffer);
                Cache.AddPipe(pipeInfo);

                var row = featureBuffer as IRow;
                // A buffer that is a row with a non-negative OID is already stored, so the pipe
                // counts as updated. A non-row buffer, or one with a negative OID, counts as new.
                if (row != null && row.OID >= 0)
                {
                    isAdded = false;
                    isUpdated = true;
                }
                else
                {
                    isAdded = true;
                    isUpdated = false;
                }
            }

            if (isUpdated)
            {
                pipeInfo.Status = ObjectImportStatus.Updated;
            }
            else if (isAdded)
            {
                pipeInfo.Status = ObjectImportStatus.New;
            }

            // The previous pass's original values are copied into the "new"/"imported" fields
            // before OriginalStructureType is overwritten; reversing these lines would copy the
            // freshly read value instead.
            pipeInfo.NewStructureType = pipeInfo.OriginalStructureType;
            pipeInfo.HasImportedQController = pipeInfo.HasQControllerBefore;
            pipeInfo.HasImportedHController = pipeInfo.HasHControllerBefore;
            // get_OriginalValue yields the value as stored before edits in this buffer; when the
            // conversion gives null, Tube is assumed.
            pipeInfo.OriginalStructureType = ((IRowChanges) featureBuffer).get_OriginalValue(
                    pipeElement.Fields.FindESRIIndex("StructureType"))
                .ToNullableEnum<HePipeStructureType>() ?? HePipeStructureType.Tube;

            double? fromLevel = pipeElement.GetNullableRowValue<double>(featureBuffer, "FromLevel");
            double? toLevel = pipeElement.GetNullableRowValue<double>(featureBuffer, "ToLevel");
            double? pipeLength = pipeElement.GetNullableRowValue<double>(featureBuffer, "Length");

            // Slope is only computed when both levels and a positive length exist. With a length
            // of 0 or a missing level, the existing Slope value is left as it is.
            if (fromLevel.HasValue && toLevel.HasValue && pipeLength.HasValue && pipeLength.Value > 0)
            {
                double? slope = Structure.Network.CalculateSlopeInFormattedUnits(fromLevel.Value,
                    toLevel.Value, pipeLength.Value);
                // double.MinValue from the slope calculation is treated as "no slope", so Slope is
                // not written.
                if (slope == double.MinValue)
                {
                    slope = null;
                }
                if (slope != null)
                {
                    pipeElement.SetRowValue(featureBuffer, "Slope", slope);
                }
            }

            return true;
        }

        /// <summary>
        /// Mirrors the pipe handler: the base check runs first, a cache entry is then found or
        /// created, and the three attached-structure flags are processed.
        /// </summary>
        protected override bool ManholeCustomAction(IFogElement manholeElement, IFeatureBuffer featureBuffer, IRow externalRow)
        {
            if (!base.ManholeCustomAction(manholeElement, featureBuffer, externalRow))
            {
                return false;
            }

            var manholeId = (string) featureBuffer.GetRowValue(manholeElement.Fields.IDField.ESRIIndex);
            var manholeInfo = Cache.TryGetManhole(manholeId);

            // The shape is cast to IPoint, so manhole features must have point geometry; its X and
            // Y seed a new cache entry.
            var point = (IPoint) featureBuffer.Shape;
            if (manholeInfo == null)
            {
                manholeInfo = new ImportManholeInfo(manholeId, point.X, point.Y);
                Cache.AddManhole(manholeInfo);

                if ((featureBuffer as IRow) != null && ((IRow) featureBuffer).OID >= 0)
                {
                    manholeInfo.Added = false;
                    manholeInfo.Updated = true;
                }
                else
                {
                    manholeInfo.Added = true;
                    manholeInfo.Updated = false;
                }
            }

            int storageIndex = manholeElement.Fields.FindESRIIndex("Storage");
            int soakawayIndex = manholeElement.Fields.FindESRIIndex("Soakaway");
            int outletIndex = manholeElement.Fields.FindESRIIndex("Outlet");

            // Flags remembered from the previous pass move into the "imported" fields before being
            // replaced by this row's stored values.
            manholeInfo.HasImportedBasin = manholeInfo.HasBasinBefore;
            manholeInfo.HasImportedOutlet = manholeInfo.HasOutletBefore;
            manholeInfo.HasImportedSoakaway = manholeInfo.HasSoakawayBefore;

            // Stored values that do not convert to a boolean count as false.
            manholeInfo.HasBasinBefore = ((IRowChanges) featureBuffer).get_OriginalValue(storageIndex).ToBoolean(false);
            manholeInfo.HasSoakawayBefore = ((IRowChanges) featureBuffer).get_OriginalValue(soakawayIndex).ToBoolean(false);
            manholeInfo.HasOutletBefore = ((IRowChanges) featureBuffer).get_OriginalValue(outletIndex).ToBoolean(false);

            // The values in the incoming buffer are kept as the requested state, with null treated
            // as false.
            manholeInfo.ShouldHasBasin = manholeElement.GetNullableRowValue<bool>(featureBuffer,
                "Storage") ?? false;
            manholeInfo.ShouldHasSoakaway = manholeElement.GetNullableRowValue<bool>(featureBuffer,
                "Soakaway") ?? false;
            manholeInfo.ShouldHasOutlet = manholeElement.GetNullableRowValue<bool>(featureBuffer,
                "Outlet") ?? false;

            // The fields are written back to their stored state, or false for a new manhole. For
            // example, a new manhole arriving with Storage true gets ShouldHasBasin true, but
            // Storage is written as false.
            manholeElement.SetRowValue(featureBuffer, "Storage",
                !manholeInfo.Added && manholeInfo.HasBasinBefore);
            manholeElement.SetRowValue(featureBuffer, "Soakaway",
                !manholeInfo.Added && manholeInfo.HasSoakawayBefore);
            manholeElement.SetRowValue(featureBuffer, "Outlet",
                !manholeInfo.Added && manholeInfo.HasOutletBefore);

            return true;
        }

        /// <summary>
        /// Subclasses decide which elements count as pipe structures; matches go to
        /// ValidatePipeStructure.
        /// </summary>
        protected abstract bool IsPipeStructure(IFogElement fogElement);

        /// <summary>
        /// Subclass hook for runoff-source areas, receiving the buffer already cast to a feature
        /// buffer.
        /// </summary>
        protected abstract bool RunoffSourceCustomAction(IFogElement areaElement, IFeatureBuffer featureBuffer);

        protected abstract bool RaingaugeCustomAction(IFogElement fogElement, IFeatureBuffer featureBuffer);
    }
}
