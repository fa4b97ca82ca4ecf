using System;
using System.Collections.Generic;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData
{
    #region Tabular data object
    #region FOGHystemExtranTabularData
    /// <summary>
    /// Specific object for one tabular data record; with rendering type 31 it exposes a second
    /// curve built from table column 2.
    /// </summary>
    internal sealed class FOGHystemExtranTabularData : FOGBaseSpecificObject
    {
        /// <summary>Constructs the new object from configs</summary>
        public FOGHystemExtranTabularData(IFogProject project)
        {
            m_table = new FOGSpecificObjectTable();
            m_typeObject = new FOGHystemExtranTypeTabularData();
        }

        public override IFOGSetOfTabData2D SetOfTabData2D
        {
            get
            {
                IFOGSetOfTabData2D data = new FOGSetOfTabData2D();

                if (m_table != null)
                {
                    // Column 0 is the shared X, column 1 the first Y.
                    IList<double[]> temp = m_table.GetRowValuesForColumns(0, 1);
                    IFOGTabData2D singleData = new FOGTabData2D();
                    Int32 numVal = temp.Count;

                    for (Int32 iVal = 0; iVal < numVal; ++iVal)
                    {
                        singleData.Add(temp[iVal]);
                    }

                    singleData.Caption = "First curve";
                    data.Add(singleData);

                    // 31 is the BasinGeometry type code, which has three columns (H, Ac, As).
                    if (RenderingType == (short)TypeHystemExtranTabularData.BasinGeometry)
                    {
                        temp = m_table.GetRowValuesForColumns(0, 2);
                        singleData = new FOGTabData2D();
                        numVal = temp.Count;

                        for (Int32 iVal = 0; iVal < numVal; ++iVal)
                        {
                            singleData.Add(temp[iVal]);
                        }

                        singleData.Caption = "Second curve";
                        data.Add(singleData);
                    }
                }

                return data;
            }
        }
    }
    #endregion

    #region FOGHystemExtranTypeTabularData
    /// <summary>
    /// Class which constains Hystem-Extran types of tabular data
    /// CapacityCurveQH     - Pumpen-KennlinieQH
    /// CapacityCurveQdH    - Pumpen-KennlinieQdH
    /// PumpAccelerationCurve   - Pumpen-Beschleunigungskurve
    /// RegulationQmaxH     - Regulierung-QmaxH
    /// RegulationQmaxdH    - Regulierung-QmaxdH
    /// QHRelation          - Q-H-Beziehung
    /// ValueRatingCurve    - Wertetafelkurve
    /// TimeAreaCurve       - Zeit-Flaechen-Kurve
    /// RemovalEfficiency   - LR-Abscheideg
    /// BasinGeometry       - Geom-Becken
    /// </summary>
    internal sealed class FOGHystemExtranTypeTabularData : FOGBaseSpecificObjectType
    {
        private static readonly SpecificObjectTypesCollection m_fogHETypes;

        static FOGHystemExtranTypeTabularData()
        {
            // The capacity of 11 matches the number of entries added below; the codes are not
            // contiguous.
            m_fogHETypes = new SpecificObjectTypesCollection(11);
            // KN-Q_(h) TABTyp="KN-Q_(h)" [m], [cbm/s] - Pumpen-KennlinieQH MIKE URBAN: "Capacity curve"
            m_fogHETypes.Add(new SpecificObjectInfo(1, @"CapacityCurveQH", new[] { "H", "Q" }, new[] { "m", "cbm/s" }, new[] { false, false }));  
            // KNQds TABTyp="KNQds" [m], [cbm/s] - Pumpen-KennlinieQdH
            m_fogHETypes.Add(new SpecificObjectInfo(2, @"CapacityCurveQdH", new[] { "dH", "Q" }, new[] { "m", "cbm/s" }, new[] { false, false }));
             // PBSK m³/s, m³/s² - Pumpen-Beschleunigungskurve
            m_fogHETypes.Add(new SpecificObjectInfo(3, @"PumpAccelerationCurve", new[] { "Q", "dQ/dT" }, new[] { "cbm/s", "(cbm/s)/s" }, new[] { false, false }));
            // REGQH Qmax_(h) TABTyp="REG-Qmax_(h)" [m], [cbm/s] -  Regulierung-QmaxH MIKE URBAN: "Weir equation":
            m_fogHETypes.Add(new SpecificObjectInfo(4, @"RegulationQmaxH", new[] { "H", "Qmax" }, new[] { "m", "cbm/s" }, new[] { false, false }));
            // NA-GRQdH m, m³/s -  Regulierung-QmaxdH
            m_fogHETypes.Add(new SpecificObjectInfo(5, @"RegulationQmaxdH", new[] { "dH", "Qmax" }, new[] { "m", "cbm/s" }, new[] { false, false }));
            // Q-H(2) TABTyp="Q_(h)" [m], [cbm/s] - Q-H-Beziehung
            m_fogHETypes.Add(new SpecificObjectInfo(6, @"QHRelation", new[] { "H", "Q" }, new[] { "m", "cbm/s" }, new[] { false, false }));
            // WTTAFEL m m - Wertetafelkurve
            m_fogHETypes.Add(new SpecificObjectInfo(10, @"ValueRatingCurve", new[] { "", "" }, new[] { "m", "m" }, new[] { false, false }));
            // ZFK t/T, A/AE - Zeit-Flaechen-Kurve
            m_fogHETypes.Add(new SpecificObjectInfo(11, @"TimeAreaCurve", new[] { "t/T", "a/A" }, new[] { "%", "%" }, new[] { false, false }));
            // LRABSC cbm/s, 1/1 Abscheideg SIMULIN
            m_fogHETypes.Add(new SpecificObjectInfo(12, @"RemovalEfficiency", new[] { "Q", "-" }, new[] { "cbm/s", "1/1" }, new[] { false, false })); 
            // GEOM m, m², m² Geometrie
            m_fogHETypes.Add(new SpecificObjectInfo(31, @"BasinGeometry", new[] { "H", "Ac", "As" }, new[] { "m", "sqm", "sqm" }, new[] { false, false, false})) ;
            // Undefined
            m_fogHETypes.Add(new SpecificObjectInfo(99, @"Undefined", new[] { "", "" }, new[] { "", "" }, new[] { false, false }));
        }

        /// <summary>FOGHystemExtranTypeTabularData constructor.</summary>
        public FOGHystemExtranTypeTabularData()
        {
            m_types = m_fogHETypes;
        }
        /// <summary>FOGHystemExtranTypeTabularData constructor.</summary>
        /// <param name="id">Id of the object type in the list of supported ones.</param>
        public FOGHystemExtranTypeTabularData(short id)
            : base(id)
        {
            m_types = m_fogHETypes;
        }
        /// <summary>FOGHystemExtranTypeTabularData constructor.</summary>
        /// <param name="name">Name of the object type in the list of supported ones.</param>
        public FOGHystemExtranTypeTabularData(string name)
            : base(name)
        {
            m_types = m_fogHETypes;
        }

        /// <summary> The default type.</summary>
        public override short Default
        {
            // 99 is the code of the Undefined entry.
            get { return 99; }
        }
    }
    #endregion

    #endregion
}
