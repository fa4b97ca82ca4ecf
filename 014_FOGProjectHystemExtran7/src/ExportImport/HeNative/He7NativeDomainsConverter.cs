/*
 * Translates enumeration values between the simulation library's native types and the project's
 * own types, as data moves between the project model and the native model. Most settings have a
 * pair of methods: one takes a native value and returns a project value, and the other takes a
 * nullable project value and returns a native value. Most pairs convert by casting the underlying
 * number, so they depend on both enums keeping matching numeric values. The other pairs spell out
 * each case in a switch. A null project value becomes a fixed native member chosen separately in
 * each method, and since all methods are static and share no state they can be called in any
 * order.
 */
using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using FOG.Common.Controls;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative
{
    /// <summary>
    /// Has only static conversion methods and no fields, so no instance or setup is needed before
    /// calling them.
    /// </summary>
    internal sealed class He7NativeDomainsConverter
    {
        #region He project object descriptions

        #region ISewerObject

        public static HeSewerType GetHeSewerSystemType(EKanalart nativeSewerType)
        {
            // Only the two listed native kinds get their own project value. Mischwasserkanal and
            // any other native value, known or not, fall through to Combined without raising an
            // error.
            switch (nativeSewerType)
            {
                case EKanalart.Regenwaserkanal:
                    return HeSewerType.Storm;
                case EKanalart.Schmutzwasserkanal:
                    return HeSewerType.Sanitary;
                default:
                    return HeSewerType.Combined;
            }
        }

        /// <summary>
        /// Inverse of GetHeSewerSystemType. Storm and Sanitary round-trip exactly, while null,
        /// Combined and any unlisted project value all give Mischwasserkanal; for example native
        /// Mischwasserkanal becomes Combined, which comes back as Mischwasserkanal.
        /// </summary>
        public static EKanalart GetNativeHe7SewerSystemType(HeSewerType? fogSewerType)
        {
            if (!fogSewerType.HasValue)
            {
                return EKanalart.Mischwasserkanal;
            }
            switch (fogSewerType.Value)
            {
                case HeSewerType.Storm:
                    return EKanalart.Regenwaserkanal;
                case HeSewerType.Sanitary:
                    return EKanalart.Schmutzwasserkanal;
                default:
                    return EKanalart.Mischwasserkanal;
            }
        }

        #endregion

        #region IPipe
        public static PipeSystem GetHePipeFlowSystemType(EAbflussart nativePipeSystem)
        {
            // Druckleitung and Kanal map to their own project values; Freispiegel and every other
            // native value become FreeSurfaceFlow.
            switch (nativePipeSystem)
            {
                case EAbflussart.Druckleitung:
                    return PipeSystem.FlowUnderPressure;
                case EAbflussart.Kanal:
                    return PipeSystem.FlowInOpenChannel;
                default:
                    return PipeSystem.FreeSurfaceFlow;
            }
        }

        public static EAbflussart GetNativeHe7PipeFlowSystemType(PipeSystem? fogPipeSystem)
        {
            // A missing value counts as free-surface flow, matching the fallback of
            // GetHePipeFlowSystemType, so null, FreeSurfaceFlow and any unlisted value all yield
            // Freispiegel.
            if (!fogPipeSystem.HasValue)
            {
                return EAbflussart.Freispiegel;
            }
            switch (fogPipeSystem.Value)
            {
                case PipeSystem.FlowUnderPressure:
                    return EAbflussart.Druckleitung;
                case PipeSystem.FlowInOpenChannel:
                    return EAbflussart.Kanal;
                default:
                    return EAbflussart.Freispiegel;
            }
        }

        public static PipeRoughnessType GetHeRoughnessType(bool nativeRoughness)
        {
            // The native model keeps the roughness kind as a flag: false stands for Kst and true
            // for Kb.
            if (false == nativeRoughness)
            {
                return PipeRoughnessType.Kst;
            }
            else
            {
                return PipeRoughnessType.Kb;
            }
        }

        public static bool GetNativeHe7RoughnessType(PipeRoughnessType? fogRoughness)
        {
            // Lifted comparison on the nullable: null compares unequal to Kb, so both null and Kst
            // give false, which GetHeRoughnessType reads back as Kst. Example: Kb gives true and
            // back to Kb; null gives false and comes back as Kst.
            return (fogRoughness == PipeRoughnessType.Kb);
        }
        #endregion

        #region IHe7Simulation
        public static PlanningState GetHePlaningState(EPlanungsstatus nativePlaningState)
        {
            // Converts by numeric value through short, so the result is right only while both
            // enums keep matching numbers and the value fits in short. A native number with no
            // project member still casts without error and yields an unnamed project value.
            return (PlanningState)(short)nativePlaningState;
        }

        public static EPlanungsstatus GetNativeHe7PlaningState(PlanningState? fogPlaningState)
        {
            if (!fogPlaningState.HasValue)
            {
                // Null gives NichtZugewiesen; any other value is cast by number, the inverse of
                // GetHePlaningState.
                return EPlanungsstatus.NichtZugewiesen;
            }
            return (EPlanungsstatus)fogPlaningState.Value;
        }
        #endregion

        #region IStormwaterTreatment

        public static StormwaterTreatmentType GetStormwaterTreatmentType(ERegenwasserbehandlungTyp type)
        {
            // Same numeric cast through short, with no check that the number names a project
            // member.
            return (StormwaterTreatmentType)(short)type;
        }

        public static ERegenwasserbehandlungTyp GetNativeHe7StormwaterTreatmentType(StormwaterTreatmentType? type)
        {
            if (!type.HasValue)
            {
                // Null gives Unbestimmt; otherwise the number is carried over through short.
                return ERegenwasserbehandlungTyp.Unbestimmt;
            }
            return (ERegenwasserbehandlungTyp)(short)type.Value;
        }
        #endregion

        #region IHe7CrossSection

        public static He7StandardCrossSections GetHeCrossSectionType(EProfiltyp nativeCrossSectionType)
        {
            // Numeric cast, so every native profile number carries over, including ones that have
            // no named project member.
            return (He7StandardCrossSections)(short)nativeCrossSectionType;
        }

        public static EProfiltyp GetNativeHe7CrossSectionType(He7StandardCrossSections? fogCrossSectionType)
        {
            if (!fogCrossSectionType.HasValue)
            {
                // Without a value, Rechteck is used as the native profile.
                return EProfiltyp.Rechteck;
            }
            return (EProfiltyp)(short)fogCrossSectionType.Value;
        }

        #endregion

        #region IHe7Basin

        public static BasinType GetHeBasinType(ESpeicherschacht nativeBasinType)
        {
            // Numeric cast from the native basin kind.
            return (BasinType)(short)nativeBasinType;
        }

        public static ESpeicherschacht GetNativeHe7BasinType(BasinType? fogBasinType)
        {
            if (!fogBasinType.HasValue)
            {
                // Null gives GleichformigerSpeicher; otherwise the enum value is converted
                // directly by its number.
                return ESpeicherschacht.GleichformigerSpeicher;
            }
            return (ESpeicherschacht)fogBasinType.Value;
        }

        #endregion

        #region IHe7Soakaway

        public static SoakawayType GetHeSoakawayType(EVersickerungselement nativeSoakawayType)
        {
            // Numeric cast from the native soakaway kind.
            return (SoakawayType)(short)nativeSoakawayType;
        }

        public static EVersickerungselement GetNativeHe7SoakawayType(SoakawayType? fogSoakawayType)
        {
            if (!fogSoakawayType.HasValue)
            {
                // Null gives Mulde.
                return EVersickerungselement.Mulde;
            }

            return (EVersickerungselement)fogSoakawayType.Value;
        }

        #endregion
        #region IHe7Outlet

        public static OutletType GetHeOutletType(EAuslasstyp nativeOutletType)
        {
            // Numeric cast from the native outlet kind.
            return (OutletType)(short)nativeOutletType;
        }

        public static EAuslasstyp GetNativeHe7OutletType(OutletType? fogOutletType)
        {
            if (!fogOutletType.HasValue)
            {
                // Null gives Auslass.
                return EAuslasstyp.Auslass;
            }
            return (EAuslasstyp)fogOutletType.Value;
        }

        #endregion
        #region IHe7Orifice

        public static OrificeType GetHeOrificeType(EGrundSeitenauslass nativeOrificeType)
        {
            // Numeric cast from the native orifice kind.
            return (OrificeType)(short)nativeOrificeType;
        }

        public static EGrundSeitenauslass GetNativeHe7OrificeType(OrificeType? fogOrificeType)
        {
            if (!fogOrificeType.HasValue)
            {
                // Null gives Seitenauslass.
                return EGrundSeitenauslass.Seitenauslass;
            }
            return (EGrundSeitenauslass)fogOrificeType.Value;
        }
        #endregion
        #region IHe7Pump

        public static PumpType GetHePumpType(EPumpentyp nativePumpType)
        {
            // Numeric cast from the native pump kind.
            return (PumpType)(short)nativePumpType;
        }

        public static EPumpentyp GetNativeHe7PumpType(PumpType? fogPumpType)
        {
            if (!fogPumpType.HasValue)
            {
                // Null gives Zulaufpumpe.
                return EPumpentyp.Zulaufpumpe;
            }

            return (EPumpentyp)fogPumpType.Value;
        }

        #endregion

        #region IHe7ValveProfileType

        public static He7ValveProfileType GetHeValveProfileType(EProfiltypGS nativeValveProfileType)
        {
            // Only Kreis and Rechteck are accepted. Any other native value throws
            // ArgumentOutOfRangeException rather than falling back, so a caller passing unchecked
            // native data must expect the exception.
            switch (nativeValveProfileType)
            {
                case EProfiltypGS.Kreis:
                    return He7ValveProfileType.Circle;
                case EProfiltypGS.Rechteck:
                    return He7ValveProfileType.Rectangle;
                default:
                    throw new ArgumentOutOfRangeException("nativeValveProfileType");
            }
        }

        public static EProfiltypGS GetNativeHe7ValveProfileType(He7ValveProfileType? fogValveProfileType)
        {
            // Null gives Kreis; Circle and Rectangle map one to one, and any other project value
            // throws.
            if (!fogValveProfileType.HasValue)
            {
                return EProfiltypGS.Kreis;
            }

            switch (fogValveProfileType.Value)
            {
                case He7ValveProfileType.Circle:
                    return EProfiltypGS.Kreis;
                case He7ValveProfileType.Rectangle:
                    return EProfiltypGS.Rechteck;
                default:
                    throw new ArgumentOutOfRangeException("nativeValveProfileType");
            }
        }


        #endregion

        #region IHe7Weir

        public static WeirType GetHeWeirType(EWehr nativeWeirType)
        {
            // Numeric cast from the native weir kind.
            return (WeirType)(short)nativeWeirType;
        }

        public static EWehr GetNativeHe7WeirType(WeirType? fogWeirType)
        {
            if (!fogWeirType.HasValue)
            {
                // Null gives Ueberlauf.
                return EWehr.Ueberlauf;
            }
            return (EWehr)fogWeirType.Value;
        }

        #endregion

        #region IHe7Orifice
        public static OrificeCrossSectionType GetHeOrificeProfile(EProfiltypGS nativeOrificeCrossSectionType)
        {
            // Takes the same native enum EProfiltypGS as GetHeValveProfileType but casts by number
            // instead of switching. Here a native value other than Kreis or Rechteck passes
            // through rather than throwing.
            return (OrificeCrossSectionType)(short)nativeOrificeCrossSectionType;
        }

        public static EProfiltypGS GetNativeHe7OrificeProfile(OrificeCrossSectionType? fogOrificeCrossSectionType)
        {
            if (!fogOrificeCrossSectionType.HasValue)
            {
                // Null gives Kreis, the same default used for valve profiles.
                return EProfiltypGS.Kreis;
            }
            return (EProfiltypGS)fogOrificeCrossSectionType.Value;
        }
        #endregion

        #region IHe7Throttle

        public static ThrottleType GetHeThrottleType(EDrossel nativeThrottleType)
        {
            // Only Messtabelle counts as tabular; Berechnung and any other native value map to
            // Functional.
            return (nativeThrottleType == EDrossel.Messtabelle) ?
                                                ThrottleType.Tabular :
                                                ThrottleType.Functional;
        }

        public static EDrossel GetNativeHe7ThrottleType(ThrottleType? fogThrottleType)
        {
            // Null and Functional both give Berechnung; only Tabular gives Messtabelle, so a
            // tabular throttle round-trips and everything else returns as Berechnung.
            if (!fogThrottleType.HasValue)
            {
                return EDrossel.Berechnung;
            }
            return (fogThrottleType.HasValue && fogThrottleType.Value == ThrottleType.Tabular) ?
                                                EDrossel.Messtabelle : EDrossel.Berechnung;
        }

        #endregion

        #region IHePollutionConcentration

        public static RunoffConcentrations GetHeRunoffConcentrations(EBerechnungSpeicherkonstante nativeRunoffConcentration)
        {
            // SpeicherUndFließgesetz and any unlisted native value both give Direct; the other two
            // native methods each have their own project value.
            switch (nativeRunoffConcentration)
            {
                case EBerechnungSpeicherkonstante.SpeicherUndFließgesetz:
                    return RunoffConcentrations.Direct;
                case EBerechnungSpeicherkonstante.Fließzeit:
                    return RunoffConcentrations.TravelTime;
                case EBerechnungSpeicherkonstante.Schwerpunktlaufzeit:
                    return RunoffConcentrations.LagTime;
                default:
                    return RunoffConcentrations.Direct;
            }
        }

        public static EBerechnungSpeicherkonstante GetNativeHe7RunoffConcentrations(RunoffConcentrations? fogRunoffConcentration)
        {
            // Null and Direct both give SpeicherUndFließgesetz, so a missing value is written the
            // same way as the Direct method.
            if (!fogRunoffConcentration.HasValue)
            {
                return EBerechnungSpeicherkonstante.SpeicherUndFließgesetz;
            }
            switch (fogRunoffConcentration.Value)
            {
                case RunoffConcentrations.Direct:
                    return EBerechnungSpeicherkonstante.SpeicherUndFließgesetz;
                case RunoffConcentrations.TravelTime:
                    return EBerechnungSpeicherkonstante.Fließzeit;
                case RunoffConcentrations.LagTime:
                    return EBerechnungSpeicherkonstante.Schwerpunktlaufzeit;
                default:
                    return EBerechnungSpeicherkonstante.SpeicherUndFließgesetz;
            }
        }

        #endregion

        #region IHeSlopeClass
        public static HeSlopeClass GetHeSlopeClass(ENeigungsklasse nativeSlopeClass)
        {
            // Numeric cast from the native slope class.
            return (HeSlopeClass)(short)nativeSlopeClass;
        }

        public static ENeigungsklasse GetNativeHe7SlopeClass(HeSlopeClass? fogSlopeClass)
        {
            if (!fogSlopeClass.HasValue)
            {
                // With no value the result is default(ENeigungsklasse), which is the enum's zero
                // value, whatever member (if any) has that number.
                return default(ENeigungsklasse);
            }
            return (ENeigungsklasse)fogSlopeClass.Value;
        }
        #endregion

        #region IHe7Evaporation

        public static He7EvaporationType GetHeEvaporationType(EVerdunstung nativeEvaporationType)
        {
            // Numeric cast from the native evaporation kind.
            return (He7EvaporationType)(short)nativeEvaporationType;
        }

        public static EVerdunstung GetNativeHe7EvaporationType(He7EvaporationType? fogEvaporationType)
        {
            // The HasValue test is written the other way round from its sibling methods, but the
            // effect is the same: a value is cast by number, and null gives the zero value of
            // EVerdunstung.
            if (fogEvaporationType.HasValue)
            {
                return (EVerdunstung)fogEvaporationType.Value;
            }
            return default(EVerdunstung);
        }
        #endregion

        #region IHe7ManholeOverflowField
        public static He7ManholeOverflowAreaType GetHeManholeOverflowAreaType(ESchachtueberstauflaeche nativeManholeOverflowAreaType)
        {
            // Numeric cast from the native overflow area kind.
            return (He7ManholeOverflowAreaType)(short)nativeManholeOverflowAreaType;
        }

        public static ESchachtueberstauflaeche GetNativeHe7ManholeOverflowAreaType(He7ManholeOverflowAreaType? fogManholeOverflowAreaType)
        {
            if (!fogManholeOverflowAreaType.HasValue)
            {
                // Null gives the zero value of ESchachtueberstauflaeche.
                return default(ESchachtueberstauflaeche);
            }
            return (ESchachtueberstauflaeche)fogManholeOverflowAreaType.Value;
        }
        #endregion

        #region IHe7Area
        public static He7AreaType GetHeAreaType(ETypFlaechenArt nativeAreaType)
        {
            // Only Flaechenlinie and Flaechenpunkt are accepted and are then cast by number. Any
            // other native area kind throws FogValidationException, so the conversion fails
            // instead of picking a substitute.
            switch (nativeAreaType)
            {
                case ETypFlaechenArt.Flaechenlinie:
                case ETypFlaechenArt.Flaechenpunkt:
                    return (He7AreaType)(short)nativeAreaType;
                default:
                    throw new FogValidationException("Unsupported area type");
            }
        }

        public static ETypFlaechenArt GetNativeHe7AreaType(He7AreaType? fogAreaType)
        {
            // The reverse direction has no such restriction: null gives Flaechenlinie, and any
            // project value is cast by number even if it matches neither accepted native kind.
            if (!fogAreaType.HasValue)
            {
                return ETypFlaechenArt.Flaechenlinie;
            }

            return (ETypFlaechenArt)fogAreaType.Value;
        }

        public static He7PeroidOfYear GetHePeriodOfYear(EJahresabschnitt nativePeriodOfYear)
        {
            // Numeric cast from the native part of the year.
            return (He7PeroidOfYear)(short)nativePeriodOfYear;
        }

        public static EJahresabschnitt GetNativeHe7PeriodOfYear(He7PeroidOfYear? fogPeriodOfYear)
        {
            if (!fogPeriodOfYear.HasValue)
            {
                // Null gives Alle.
                return EJahresabschnitt.Alle;
            }
            return (EJahresabschnitt)fogPeriodOfYear.Value;
        }

        #endregion

        #region IHe7KostraSettings
        public static EHe7KostraType GetHeKostraType(EKostraTyp nativeKostraType)
        {
            // Numeric cast from the native kind.
            return (EHe7KostraType)(short)nativeKostraType;
        }

        public static EKostraTyp GetNativeHe7KostraType(EHe7KostraType? fogKostraType)
        {
            if (!fogKostraType.HasValue)
            {
                // Null gives Dauerstufe.
                return EKostraTyp.Dauerstufe;
            }
            return (EKostraTyp)fogKostraType.Value;
        }
        #endregion

        #region IHe7ZebevParameterSet
        public static He7ZebevParameterOrientation GetHeZeberParameterOrientation(EOrientierung nativeOrientation)
        {
            // Numeric cast from the native orientation.
            return (He7ZebevParameterOrientation)(short)nativeOrientation;
        }

        public static EOrientierung GetNativeHe7ZeberParameterOrientation(He7ZebevParameterOrientation? fogOrientation)
        {
            if (!fogOrientation.HasValue)
            {
                // Null gives FlussabwÄrts.
                return EOrientierung.FlussabwÄrts;
            }

            return (EOrientierung)fogOrientation.Value;
        }

        public static He7RunoffPollutantMode GetHeRunoffPollutantMode(EStoffgroesseParameter nativeRunoffPollutantMode)
        {
            // Numeric cast from the native pollutant mode.
            return (He7RunoffPollutantMode)(short)nativeRunoffPollutantMode;
        }

        public static EStoffgroesseParameter GetNativeHe7RunoffPollutantMode(He7RunoffPollutantMode? fogRunoffPollutantMode)
        {
            if (!fogRunoffPollutantMode.HasValue)
            {
                // Null gives EMW.
                return EStoffgroesseParameter.EMW;
            }
            return (EStoffgroesseParameter)fogRunoffPollutantMode.Value;
        }

        #endregion

        #region IHe7ExternalArea
        public static He7ExternalAreaCalculationMethod GetHeExternalAreaCalculationMethod(EAussengebietVerfahren nativeCalculationMethod)
        {
            // The argument is ignored; every native method value becomes SCS.
            return He7ExternalAreaCalculationMethod.SCS;
        }

        public static EAussengebietVerfahren GetNativeHe7ExternalAreaCalculationMethod(He7ExternalAreaCalculationMethod? fogCalculationMethod)
        {
            // Also ignores its argument, null included, and always returns SCS, so this setting is
            // fixed in both directions.
            return EAussengebietVerfahren.SCS;
        }

        #endregion

        #region IHe7PointSource

        public static He7PointSourceSewageType GetHePointSourceSewageType(EAbwasserArt nativeSewageType)
        {
            // Each of the four native kinds maps to its own project kind; any other native value
            // throws ArgumentOutOfRangeException.
            switch (nativeSewageType)
            {
                case EAbwasserArt.Haeuslich:
                    return He7PointSourceSewageType.Domestic;
                case EAbwasserArt.Gewerblich:
                    return He7PointSourceSewageType.Commercial;
                case EAbwasserArt.Industriell:
                    return He7PointSourceSewageType.Industrial;
                case EAbwasserArt.Fremdwasser:
                    return He7PointSourceSewageType.FreshWater;
                default:
                    throw new ArgumentOutOfRangeException("nativeSewageType");
            }
        }


        public static EAbwasserArt GetNativeHe7PointSourceSewageType(He7PointSourceSewageType? nullableFogSewageType)
        {
            // GetValueOrDefault puts Industrial in place of null, so a missing value is written as
            // Industriell. Only a project value outside the four listed members reaches the
            // throwing default branch.
            switch (nullableFogSewageType.GetValueOrDefault(He7PointSourceSewageType.Industrial))
            {
                case He7PointSourceSewageType.Domestic:
                    return EAbwasserArt.Haeuslich;
                case He7PointSourceSewageType.Commercial:
                    return EAbwasserArt.Gewerblich;
                case He7PointSourceSewageType.Industrial:
                    return EAbwasserArt.Industriell;
                case He7PointSourceSewageType.FreshWater:
                    return EAbwasserArt.Fremdwasser;
                default:
                    throw new ArgumentOutOfRangeException("nullableFogSewageType");
            }
        }

        public static He7PointSourceSourceType GetHePointSourceSourceType(EHerkunft nativeSourceType)
        {
            // Each of the four native origins maps to its own project value; any other native
            // value throws ArgumentOutOfRangeException.
            switch (nativeSourceType)
            {
                case EHerkunft.Angabe:
                    return He7PointSourceSourceType.Direct;
                case EHerkunft.Trinkwasserverbrauch:
                    return He7PointSourceSourceType.FreshWaterConsumption;
                case EHerkunft.Einwohner:
                    return He7PointSourceSourceType.Persons;
                case EHerkunft.Messdaten:
                    return He7PointSourceSourceType.MeasurementData;
                default:
                    throw new ArgumentOutOfRangeException("nativeSourceType");
            }
        }

        public static EHerkunft GetNativeHe7PointSourceSourceType(He7PointSourceSourceType? nullableFogSourceType)
        {
            // Null is replaced by FreshWaterConsumption, so a missing value is written as
            // Trinkwasserverbrauch; only an unlisted project value throws.
            switch (nullableFogSourceType.GetValueOrDefault(He7PointSourceSourceType.FreshWaterConsumption))
            {
                case He7PointSourceSourceType.Direct:
                    return EHerkunft.Angabe;
                case He7PointSourceSourceType.FreshWaterConsumption:
                    return EHerkunft.Trinkwasserverbrauch;
                case He7PointSourceSourceType.Persons:
                    return EHerkunft.Einwohner;
                case He7PointSourceSourceType.MeasurementData:
                    return EHerkunft.Messdaten;
                default:
                    throw new ArgumentOutOfRangeException("nullableFogSourceType");
            }
        }
        #endregion

        #region H7SettingsIsybauRainHystem
        public static He7RainOrigin GetHe7RainOrigin(EHerkunftRegenreihe? nullableHerkunftRegenreihe)
        {
            // This is the only native-to-project method here that accepts a nullable native value.
            // Null becomes ArealregenreiheKonstant and so RaingaugeConstant, which is also what
            // any unlisted native value yields through the shared default label.
            switch (nullableHerkunftRegenreihe.GetValueOrDefault(EHerkunftRegenreihe.ArealregenreiheKonstant))
            {
                case EHerkunftRegenreihe.ArealregenreiheInkonstant:
                    return He7RainOrigin.RaingaugeInconstant;
                case EHerkunftRegenreihe.RegenwaermeRaster:
                    return He7RainOrigin.RainRaster;
                case EHerkunftRegenreihe.ArealregenreiheKonstant:
                default:
                    return He7RainOrigin.RaingaugeConstant;
            }

        }

        public static EHerkunftRegenreihe GetNativeHe7RainOrigin(He7RainOrigin? nullableRainOrigin)
        {
            // Null becomes RaingaugeConstant and then ArealregenreiheKonstant. Unlike
            // GetHe7RainOrigin, an unlisted project value throws instead of falling back to a
            // constant origin.
            switch (nullableRainOrigin.GetValueOrDefault(He7RainOrigin.RaingaugeConstant))
            {
                case He7RainOrigin.RaingaugeConstant:
                    return EHerkunftRegenreihe.ArealregenreiheKonstant;
                case He7RainOrigin.RaingaugeInconstant:
                    return EHerkunftRegenreihe.ArealregenreiheInkonstant;
                case He7RainOrigin.RainRaster:
                    return EHerkunftRegenreihe.RegenwaermeRaster;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        // IHe7KeaswPPlan
        public static He7OtterKoenigerAssignRainAmountMethodType GetHeOtterKoenigerMethodAssignRainAmountType(EArtBestimmungNiederschlagshoehe nativeBestimmungNiederschlagshoeheType)
        {
            // Numeric cast from the native rain amount method.
            return (He7OtterKoenigerAssignRainAmountMethodType)(short)nativeBestimmungNiederschlagshoeheType;
        }

        public static EArtBestimmungNiederschlagshoehe GetNativeHe7OtterKoenigerMethodAssignRainAmountType(He7OtterKoenigerAssignRainAmountMethodType? fogOtterKoenigerMethodAssignRainAmountType)
        {
            // Null gives Isybau2006; otherwise the number is carried over directly.
            if (!fogOtterKoenigerMethodAssignRainAmountType.HasValue)
            {
                return EArtBestimmungNiederschlagshoehe.Isybau2006;
            }
            return (EArtBestimmungNiederschlagshoehe)fogOtterKoenigerMethodAssignRainAmountType.Value;
        }

        #endregion IHe7KeaswPPlan

        #region StandardHystemParameterset

        public static HeMaterialType GetHeMaterialType(EMaterialart nativeMaterialType)
        {
            // Numeric cast from the native material kind.
            return (HeMaterialType)(short)nativeMaterialType;
        }

        public static EMaterialart GetNativeMaterialType(HeMaterialType? fogMaterialType)
        {
            if (!fogMaterialType.HasValue)
            {
                // Null gives UnbekannteMaterialart.
                return EMaterialart.UnbekannteMaterialart;
            }
            return (EMaterialart)fogMaterialType.Value;
        }

        # region Lultime Dialog

        #region He Langzeit Dialog

        public static ELangzeitArt GetNativeELangzeitArt(He7LangzeitType? langzeitType)
        {
            // The project-to-native conversions for the long-term settings are in this group, and
            // their native-to-project counterparts come further down. Each casts by number and
            // uses a fixed member for null, here Gesamt.
            if (!langzeitType.HasValue)
            {
                return ELangzeitArt.Gesamt;
            }
            return (ELangzeitArt)langzeitType.Value;
        }

        public static ELangzeitArtAuswertung GetNativeELangzeitArtAuswertung(He7LangzeitEvaluationType? langzeitEvaluationType)
        {
            // Null gives AlleSchaechteKanaeleGesamt.
            if (!langzeitEvaluationType.HasValue)
            {
                return ELangzeitArtAuswertung.AlleSchaechteKanaeleGesamt;
            }
            return (ELangzeitArtAuswertung)langzeitEvaluationType.Value;
        }

        public static EArtEreignisauswahl GetNativeELangzeitArtEreignisauswahl(He7LangzeitEventSectionType? langzeitEventSectionType)
        {
            // Null gives automatisch.
            if (!langzeitEventSectionType.HasValue)
            {
                return EArtEreignisauswahl.automatisch;
            }
            return (EArtEreignisauswahl)langzeitEventSectionType.Value;
        }

        public static ESchachtUeberstauvolumen GetNativeELangzeitArtSchachtUeberstauvolumen(He7LangzeitManholeOverflowVolumeType? evidenceType)
        {
            // Null gives SchachtUeberstaumengenSummiert.
            if (!evidenceType.HasValue)
            {
                return ESchachtUeberstauvolumen.SchachtUeberstaumengenSummiert;
            }
            return (ESchachtUeberstauvolumen)evidenceType.Value;
        }

        public static ELangzeitNachweis2001 GetNativeELangzeitNachweis2001(He7LangzeitEvidenceIsybau2001? evidenceType)
        {
            // Null gives RelativerNachweisRufvolumen.
            if (!evidenceType.HasValue)
            {
                return ELangzeitNachweis2001.RelativerNachweisRufvolumen;
            }
            return (ELangzeitNachweis2001)evidenceType.Value;
        }

        public static ELangzeitNachweis2006 GetNativeELangzeitNachweis2006(He7LangzeitEvidenceIsybau2006? evidenceType)
        {
            // Null gives RelativerNachweisNiederschlagsvolumen; the 2001 and 2006 settings use
            // separate enums and separate defaults.
            if (!evidenceType.HasValue)
            {
                return ELangzeitNachweis2006.RelativerNachweisNiederschlagsvolumen;
            }
            return (ELangzeitNachweis2006)evidenceType.Value;
        }

        public static ELangzeitRelevanterWert GetNativeELangzeitRelevanterWert(EHe7LangzeitRelevantValue? relevantValue)
        {
            // Null gives UeberregnungsfactorAlsVerhaeltnis.
            if (!relevantValue.HasValue)
            {
                return ELangzeitRelevanterWert.UeberregnungsfactorAlsVerhaeltnis;
            }

            return (ELangzeitRelevanterWert)relevantValue.Value;
        }
        
        public static ELangzeitArtUeberregung GetNativeELangzeitArtUeberregnung(EHe7LangzeitModelRainType? rainType)
        {
            // Null gives Gesamt.
            if (!rainType.HasValue)
            {
                return ELangzeitArtUeberregung.Gesamt;
            }

            return (ELangzeitArtUeberregung)rainType.Value;
        }

        public static EAbflussGrenzkriterium GetNativeCriticalFlowCriterionMethod(He7CriticalFlowCriterionMethod? type)
        {
            // Null gives Froudezahl; otherwise the number is carried over, and
            // GetHeCriticalFlowCriterionMethod below reverses it.
            if (!type.HasValue)
            {
                return EAbflussGrenzkriterium.Froudezahl;
            }
            return (EAbflussGrenzkriterium)type.Value;
        }

        public static He7CriticalFlowCriterionMethod GetHeCriticalFlowCriterionMethod(EAbflussGrenzkriterium type)
        {
            // Numeric cast back to the project criterion, with no check that the number names a
            // project member.
            return (He7CriticalFlowCriterionMethod)(short)type;
        }

        public static ESchachtoberflaechenberechnung GetNativeManholeSurfaceCalculationMethod(He7ExtranManholeSurfaceCalculationMethod? type)
        {
            // Null gives Konstant.
            if (!type.HasValue)
            {
                return ESchachtoberflaechenberechnung.Konstant;
            }
            return (ESchachtoberflaechenberechnung)type.Value;
        }

        public static He7ExtranManholeSurfaceCalculationMethod GetHeManholeSurfaceCalculationMethod(ESchachtoberflaechenberechnung type)
        {
            // Numeric cast back to the project surface calculation method.
            return (He7ExtranManholeSurfaceCalculationMethod)(short)type;
        }

        public static EBebauungsklasse GetNativePipeBuildingClass(He7BuildingClass? type)
        {
            // Null gives Unbestimmt.
            if (!type.HasValue)
            {
                return EBebauungsklasse.Unbestimmt;
            }
            return (EBebauungsklasse)type.Value;
        }

        /// <summary>
        /// Numeric cast back to the project building class.
        /// </summary>
        public static He7BuildingClass GetHePipeBuildingClass(EBebauungsklasse type)
        {
            return (He7BuildingClass)(short)type;
        }
        
        #region MyRegion

        public static He7LangzeitType GetHeLangzeitType(ELangzeitArt type)
        {
            // The native-to-project counterparts of the long-term conversions above start here.
            // Each is a plain numeric cast through short, so a native number with no project
            // member passes through unchanged.
            return (He7LangzeitType)(short)type;
        }

        public static He7LangzeitEvaluationType GetHeLangzeitEvaluationType(ELangzeitArtAuswertung type)
        {
            // Reverse of GetNativeELangzeitArtAuswertung.
            return (He7LangzeitEvaluationType)(short)type;
        }

        public static He7LangzeitEventSectionType GetHeLangzeitEventSectionType(EArtEreignisauswahl type)
        {
            // Reverse of GetNativeELangzeitArtEreignisauswahl.
            return (He7LangzeitEventSectionType)(short)type;
        }

        public static He7LangzeitEvidenceIsybau2001 GetHeLangzeitEvidenceIsybau2001(ELangzeitNachweis2001 type)
        {
            // Reverse of GetNativeELangzeitNachweis2001.
            return (He7LangzeitEvidenceIsybau2001)(short)type;
        }

        public static He7LangzeitEvidenceIsybau2006 GetHeLangzeitEvidenceIsybau2006(ELangzeitNachweis2006 type)
        {
            // Reverse of GetNativeELangzeitNachweis2006.
            return (He7LangzeitEvidenceIsybau2006)(short)type;
        }

        public static He7LangzeitManholeOverflowVolumeType GetHeLangzeitManholeOverflowVolumeType(ESchachtUeberstauvolumen type)
        {
            // Reverse of GetNativeELangzeitArtSchachtUeberstauvolumen.
            return (He7LangzeitManholeOverflowVolumeType)(short)type;
        }

        public static EHe7LangzeitRelevantValue GetHeLangzeitRelevantValue(ELangzeitRelevanterWert type)
        {
            // Reverse of GetNativeELangzeitRelevanterWert.
            return (EHe7LangzeitRelevantValue)(short)type;
        }

        public static EHe7LangzeitModelRainType GetHeLangzeitModelRainType(ELangzeitArtUeberregung type)
        {
            // Reverse of GetNativeELangzeitArtUeberregnung.
            return (EHe7LangzeitModelRainType)(short)type;
        }

        #endregion

        #region InfoItem
        public static FOG.Project.SpecificObjects.Info.InfoItemCategory GetHeInfoInfoItemCategory(ENotizTyp type)
        {
            // Hinweise, Warnung and Fehler map to their own categories; Frei and any other native
            // note kind become Comment.
            switch (type)
            {
                case ENotizTyp.Hinweise:
                    return FOG.Project.SpecificObjects.Info.InfoItemCategory.Notice;
                case ENotizTyp.Warnung:
                    return FOG.Project.SpecificObjects.Info.InfoItemCategory.Warning;
                case ENotizTyp.Fehler:
                    return FOG.Project.SpecificObjects.Info.InfoItemCategory.Error;
                default:
                    return FOG.Project.SpecificObjects.Info.InfoItemCategory.Comment;
            }
        }

        public static ENotizTyp GetHeNativeNotizTyp(FOG.Project.SpecificObjects.Info.InfoItemCategory category)
        {
            // Notice, Warning and Error map back one to one; Comment and any other category give
            // Frei, so a Frei note read as Comment is written back as Frei.
            switch (category)
            {
                case FOG.Project.SpecificObjects.Info.InfoItemCategory.Notice:
                    return ENotizTyp.Hinweise;
                case FOG.Project.SpecificObjects.Info.InfoItemCategory.Warning:
                    return ENotizTyp.Warnung;
                case FOG.Project.SpecificObjects.Info.InfoItemCategory.Error:
                    return ENotizTyp.Fehler;
                default:
                    return ENotizTyp.Frei;
            }
        }
        #endregion
        #endregion

        #endregion
        
        #endregion
        #endregion
    }
}
