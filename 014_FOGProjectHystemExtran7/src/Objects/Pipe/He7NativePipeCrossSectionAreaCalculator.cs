/*
 * Builds a detached hydraulic pipe model from a GIS pipe object, runs the external pipe check on
 * it, and writes the resulting cross-section area and full-flow discharge and velocity back to the
 * object. RecalculateCrossSectionArea drives the flow by calling ConvertObjectToHeNativePipe. That
 * method copies the attributes into a RohrDO inside a fresh ExtranSystem and adds two placeholder
 * manholes. For special or open-channel sections it also adds a profile with its shape table. It
 * then validates and checks the pipe on a worker task bounded to ten seconds, and its out flag
 * tells the caller whether the numbers on the returned pipe can be used.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative;
using FOG.Project.HystemExtran7.SpecificObjects.CrossingSections;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using KanalartEnum = Evdania.Extran.Data.DataObjects.EKanalart;
using System.Threading.Tasks;

namespace FOG.Project.HystemExtran7.Objects.Pipe;

internal class He7NativePipeCrossSectionAreaCalculator
{
    /// <summary>
    /// Fallback height and width for special and open-channel profiles that have none, and the
    /// divisor used when a special section's table is normalized.
    /// </summary>
    private const double DEFAULT_WIDTH_HEIGHT = 1.0;

    #region calculation of area

    public void RecalculateCrossSectionArea(IFogObject pipeObject)
    {
        bool calculationCompleted;
        var pipeDO = ConvertObjectToHeNativePipe(pipeObject, out calculationCompleted);

        if (calculationCompleted)
        {
            // A null result becomes 0 only for the infinity test, so null is still written as
            // null; only a finite value is kept and an infinite one is stored as null.
            pipeObject.SetValue("FlowSpeedVFull", !double.IsInfinity(pipeDO.GeschwindigkeitVollfuellung ?? default)
                ? pipeDO.GeschwindigkeitVollfuellung
                : null);
            pipeObject.SetValue("DischargeQFull",
                !double.IsInfinity(pipeDO.DurchflussVollfuellung ?? default) ? pipeDO.DurchflussVollfuellung : null);
            pipeObject.SetValue("CrossSectionArea", pipeDO.Querschnitt);
        }
        else
        {
            // A failed or timed-out check clears all three outputs, so values from an earlier run
            // do not remain on the object.
            pipeObject.SetValue("DischargeQFull", null);
            pipeObject.SetValue("FlowSpeedVFull", null);
            pipeObject.SetValue("CrossSectionArea", null);
        }
    }

    /// <summary>
    /// Requires pipeObject to be a He7PipeObject because of the cast below. When the named special
    /// or open-channel section cannot be found, this method also clears the three outputs on
    /// pipeObject itself, but it still runs the check and returns the pipe.
    /// </summary>
    public RohrDO ConvertObjectToHeNativePipe(IFogObject pipeObject, out bool calculationCompleted)
    {
        var roughnessType = pipeObject.GetNullableValue<PipeRoughnessType>("RoughnessType");
        var roughness = pipeObject.GetNullableValue<double>("Roughness") ?? 0;
        double finalRoughness;

        // No roughness type or a zero roughness gives 0. Otherwise a Kb value is taken as it is
        // and any other type is inverted, so a roughness of 75 with a non-Kb type becomes 1/75 ≈
        // 0.0133.
        if (roughnessType == null || Math.Abs(roughness) < double.Epsilon)
        {
            finalRoughness = 0.0;
        }
        else
        {
            finalRoughness = roughnessType == PipeRoughnessType.Kb ? roughness : 1.0 / roughness;
        }

        // Each call builds its own ExtranSystem, so the pipe, manholes and profiles are created
        // fresh and nothing is shared between calls.
        var evdaniaSystem = new ExtranSystem();

        //create pipe
        var pipe = evdaniaSystem.CreateEntity<RohrDO>();
        pipe.Name = pipeObject.GetValue<string>("PipeID");
        pipe.SchachtOben = pipeObject.GetValue<string>("FromManholeID");
        pipe.SchachtUnten = pipeObject.GetValue<string>("ToManholeID");
        // Missing levels, diameter and length fall back to 0, while width and the side slopes stay
        // null.
        pipe.SohlhoeheOben = pipeObject.GetNullableValue<double>("FromLevel") ?? 0.0;
        pipe.SohlhoeheUnten = pipeObject.GetNullableValue<double>("ToLevel") ?? 0.0;
        pipe.Geometrie1 = pipeObject.GetNullableValue<double>("Diameter") ?? 0.0;
        pipe.Geometrie2 = pipeObject.GetNullableValue<double>("Width");
        pipe.Geometrie3 = pipeObject.GetNullableValue<double>("CrossSectionSlopeLeft");
        pipe.Geometrie4 = pipeObject.GetNullableValue<double>("CrossSectionSlopeRight");

        pipe.Planungsstatus = He7NativeDomainsConverter.GetNativeHe7PlaningState(
            pipeObject.GetNullableValue<PlanningState>("PlanningState"));
        pipe.Profiltyp =
            He7NativeDomainsConverter.GetNativeHe7CrossSectionType(
                pipeObject.GetNullableValue<He7StandardCrossSections>("CrossSectionType"));

        pipe.Sonderprofilbezeichnung = pipeObject.GetValue<string>("SpecialCrossSectionId");

        pipe.Laenge = pipeObject.GetNullableValue<double>("Length") ?? 0.0;
        pipe.Rauigkeitsansatz = He7NativeDomainsConverter.GetNativeHe7RoughnessType(roughnessType);
        pipe.Rauigkeitsbeiwert = finalRoughness;
        // Both NoReturnFlow and IndividualRoughness default to true when unset.
        pipe.Rueckschlagklappe = pipeObject.GetNullableValue<bool>("NoReturnFlow") ?? true;
        pipe.Anzahl = pipeObject.GetNullableValue<int>("PipesNumber");
        pipe.Querschnitt = null;

        pipe.Strasse = pipeObject.GetValue<string>("Street");

        pipe.Kanalart = He7NativeDomainsConverter.GetNativeHe7SewerSystemType(
            pipeObject.GetNullableValue<HeSewerType>("Type"));
        pipe.Abflussart =
            He7NativeDomainsConverter.GetNativeHe7PipeFlowSystemType(pipeObject.GetNullableValue<PipeSystem>("System"));
        pipe.Individualkonzept = pipeObject.GetNullableValue<bool>("IndividualRoughness") ?? true;
        // Throws if the geometry is not an ICurve; a null geometry gives null end points.
        var curve = (ESRI.ArcGIS.Geometry.ICurve)pipeObject.Geometry;
        var fromPoint = curve?.FromPoint;

        // The manholes are given names, so empty IDs become "from" and "to".
        if (string.IsNullOrEmpty(pipe.SchachtOben))
            pipe.SchachtOben = "from";

        // Each manhole's top is set 1 above the pipe crown: a FromLevel of 100.0 and a Diameter of
        // 0.5 give a cover and ground level of 101.5.
        pipe.SchachtObenRef = CreateHeNativeManhole(evdaniaSystem, pipe.SchachtOben, pipe.SohlhoeheOben,
            pipe.SohlhoeheOben + pipe.Geometrie1 + 1, fromPoint, pipe.Kanalart);
        var toPoint = curve?.ToPoint;

        if (string.IsNullOrEmpty(pipe.SchachtUnten))
            pipe.SchachtUnten = "to";

        pipe.SchachtUntenRef = CreateHeNativeManhole(evdaniaSystem, pipe.SchachtUnten, pipe.SohlhoeheUnten,
            pipe.SohlhoeheUnten + pipe.Geometrie1 + 1, toPoint, pipe.Kanalart);

        var crossSectionName = new He7CrossSectionName()
        { CustomSectionId = pipeObject.GetValue<string>("SpecialCrossSectionId") };

        // Only special sections and open channels get a profile entity; any other section type
        // keeps just Profiltyp.
        var crossSectionType = ((He7PipeObject)pipeObject).GetCrossSectionType();
        if (crossSectionType == He7StandardCrossSections.SpecialSection)
        {
            crossSectionName.SectionType = He7StandardCrossSections.SpecialSection;
            var specialCrossSection = (He7SpecialCrossSection)crossSectionName.GetCrossSection(pipeObject.Structure);
            if (specialCrossSection != null)
            {
                var sonderprofil = evdaniaSystem.CreateEntity<SonderprofilDO>();
                sonderprofil.Name = pipeObject.GetValue<string>("SpecialCrossSectionId");
                sonderprofil.Geschlossen = specialCrossSection.Closed;
                sonderprofil.Profilhoehe = specialCrossSection.Height ?? DEFAULT_WIDTH_HEIGHT;
                sonderprofil.Normiert = specialCrossSection.IsStandardazied;
                sonderprofil.Profilbreite = specialCrossSection.Width ?? DEFAULT_WIDTH_HEIGHT;
                pipe.SonderprofilbezeichnungRef = sonderprofil;
                MakeCrossSectionTable(pipe.SonderprofilbezeichnungRef, specialCrossSection);
            }
            else
            {
                pipeObject.SetValue("DischargeQFull", null);
                pipeObject.SetValue("FlowSpeedVFull", null);
                pipeObject.SetValue("CrossSectionArea", null);
            }
        }
        else if (crossSectionType == He7StandardCrossSections.OpenChanel)
        {
            crossSectionName.SectionType = He7StandardCrossSections.OpenChanel;
            var openChannel = (He7OpenChannel)crossSectionName.GetCrossSection(pipeObject.Structure);
            if (openChannel != null)
            {
                var openChannelProfile = evdaniaSystem.CreateEntity<OffenesSonderprofilDO>();
                openChannelProfile.Name = pipeObject.GetValue<string>("SpecialCrossSectionId");
                openChannelProfile.Geschlossen = openChannel.Closed;
                openChannelProfile.Profilhoehe = openChannel.Height ?? DEFAULT_WIDTH_HEIGHT;
                // Open-channel profiles are always marked as not standardized, whereas special
                // sections copy IsStandardazied.
                openChannelProfile.Normiert = false;
                openChannelProfile.Profilbreite = openChannel.Width ?? DEFAULT_WIDTH_HEIGHT;
                openChannelProfile.UebergangLinks = openChannel.LeftBank;
                openChannelProfile.UebergangRechts = openChannel.RightBank;
                openChannelProfile.NLinks = openChannel.NLeft;
                openChannelProfile.NRechts = openChannel.NRight;
                openChannelProfile.NKanal = openChannel.NChannel;
                openChannelProfile.Rauigkeitsansatz = openChannel.RoughnessType ?? default;
                openChannelProfile.NLinksAnzeige = openChannel.NLeftDisplay;
                openChannelProfile.NRechtsAnzeige = openChannel.NRightDisplay;
                openChannelProfile.NKanalAnzeige = openChannel.NChannelDisplay;
                pipe.SonderprofilbezeichnungRef = openChannelProfile;
                MakeCrossSectionTable(pipe.SonderprofilbezeichnungRef, openChannel);
            }
            else
            {
                pipeObject.SetValue("DischargeQFull", null);
                pipeObject.SetValue("FlowSpeedVFull", null);
                pipeObject.SetValue("CrossSectionArea", null);
            }
        }

        pipe.SetProfilbreite();

        var errorOccuredDuringCalculation = false;
        //start out long calculation method in separate thread
        var task = Task.Factory.StartNew(() =>
        {
            var simulationManager = new ExtranSimulationManager();
            // Removes any error already recorded under the cross-section rule's hash code before
            // validating again.
            pipe.ClearError(RohrDO.ruleRohrQuerschnitt.HashCodeRule);
            try
            {
                pipe.Validate();
                simulationManager.CheckRohr(pipe);
            }
            catch (Exception)
            {
                errorOccuredDuringCalculation = true;
            }
        });

        //term is out after 10 seconds;
        task.Wait(10000);

        // True only if the task finished within the ten seconds and raised no exception. After a
        // timeout the task is not cancelled and the pipe is still returned.
        calculationCompleted = (!errorOccuredDuringCalculation && task.IsCompleted);
        return pipe;
    }

    /// <summary>
    /// Creates a manhole in the given system with the bottom level, and sets both the cover and
    /// ground levels to topElevation.
    /// </summary>
    private static SchachtDO CreateHeNativeManhole(EvdaniaSystem evdaniaSystem, string manholeId,
        double bottomElevation, double topElevation, ESRI.ArcGIS.Geometry.IPoint point,
        KanalartEnum kanalart)
    {
        var manhole = evdaniaSystem.CreateEntity<SchachtDO>();
        manhole.Name = manholeId;
        manhole.Sohlhoehe = bottomElevation;
        manhole.Deckelhoehe = manhole.Gelaendehoehe = topElevation;

        return manhole;
    }

    /// <summary>
    /// Replaces the profile's Tabelle with a new list filled from the section's table points.
    /// </summary>
    private void MakeCrossSectionTable(SonderprofilDO entity, He7CrossSection crossSection)
    {
        List<EvdaniaKeyValuePair<double, double>> tableValues = [];

        ExportTableValues(crossSection, tableValues);

        entity.Tabelle = tableValues;
    }

    /// <summary>
    /// The points of a He7SpecialCrossSection are swapped and divided by the section height, which
    /// is 1 when unset. With a height of 2, the point X=1, Y=0.5 becomes key 0.25, value 0.5. Any
    /// other section is copied as (X, Y) without scaling.
    /// </summary>
    private void ExportTableValues(He7CrossSection crossSection,
        List<EvdaniaKeyValuePair<double, double>> table)
    {
        if (crossSection is He7SpecialCrossSection)
        {
            var height = crossSection.Height ?? DEFAULT_WIDTH_HEIGHT;

            foreach (var specialTablePoint in crossSection.TableValues)
            {
                table.Add(new EvdaniaKeyValuePair<double, double>(specialTablePoint.Y / height,
                    specialTablePoint.X / height));
            }
        }
        else
        {
            foreach (var specialTablePoint in crossSection.TableValues)
            {
                table.Add(new EvdaniaKeyValuePair<double, double>(specialTablePoint.X,
                    specialTablePoint.Y));
            }
        }
    }

    #endregion
}
