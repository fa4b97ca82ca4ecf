/*
 * Writes the plant's mixed-water results twice: once as a fixed-width text report at
 * directory/OUTGLS, and once as a CSV file with the same name and a .csv extension. Write runs the
 * text report first, then the CSV. Both take run totals from the shared Vars object and divide
 * them by NYEAR to get annual means. They derive concentrations as load over volume times 1000.
 * JKAOUT and JGEOUT switch whole sections on or off, and the CSV path also appends whole-run
 * totals through WriteLaufzeitergebnisse. Several area-overflow branches overwrite vars.UEBGEB, so
 * what that array holds afterwards depends on which writer ran last.
 */
using System.IO;
using System.Text;
using Evdania.IO;


namespace evdania.Gesim.Core
{
    /// <summary>
    /// All members are static and every figure comes from the Vars passed in; the only fields are
    /// the separator lines of the text report.
    /// </summary>
    class KaOut4
    {
        /// <summary>
        /// The text report is written before the CSV. When JGEOUT is 1 and the IN8888 branch is
        /// taken, both writers store annual means in vars.UEBGEB, and WriteLaufzeitergebnisse then
        /// replaces them with whole-run totals, which are what remain after this method returns.
        /// </summary>
        public static void Write(Vars vars, string directory)
        {
            WriteFormatierteAusgabe(vars, directory);
            WriteCSV(vars, directory);
        }

        /// <summary>
        /// Builds up to three CSV sections in order: annual mean loads; then, with JGEOUT, the area
        /// overflow, total emission and run totals; then, with JKAOUT, mean concentrations followed
        /// by dry-matter, sludge-production and sludge-age rows for each index below NSUBST. Every
        /// numeric value goes through CSVWriterEx.Write together with the current ifgs.
        /// </summary>
        public static void WriteCSV(Vars vars, string directory)
        {
            // Keeps the text report's name and swaps only the extension, so for example result.txt
            // becomes result.csv in the same directory.
            string csvGls = Path.Combine(directory, Path.ChangeExtension(vars.OUTGLS, "csv"));

            // The component index follows the first index of BSUMZU, BSUMAB and BUEB. The columns
            // read 0 BSB, 1 CSB, 3 PHOSPHOR, 4 NH4-N and 2 ORG-N, which matches the header order.
            double[] summeAb = new double[6];
            double[] summeZu = new double[6];
            double[] summeUeb = new double[6];
            double[] ckmaUeb = new double[6];

            // Seven total-emission values, filled by SetGesamtemission.
            int[] ss = new int[7];
            // Run totals are divided by this year count to get per-year means, e.g. 36500 cbm over
            // 5 years gives 7300 cbm/a. Because the division is in double, an NYEAR of 0 yields
            // infinity or NaN instead of an exception.
            double ss8888 = vars.NYEAR;

            using (CSVWriterEx writer = new CSVWriterEx(csvGls, true, Encoding.UTF8))
            {
                int ifgs = 2;

                // This block also runs when only JGEOUT is set, so summeAb is always filled before
                // the JGEOUT and JKAOUT blocks below read it.
                if (vars.JKAOUT == 1 || vars.JGEOUT == 1)
                {
                    writer.Write("MITTLERE MISCHWASSERFRACHTEN");
                    writer.NextLine();
                    writer.Write("Herkunft, Q [cbm/a], BSB [kg/a], CSB [kg/a], PHOSPHOR [kg/a], NH4-N [kg/a], ORG-N [kg/a], NO3-N [kg/a], Nges [kg/a]");
                    writer.NextLine();

                    // Inflow total nitrogen is NH4-N (index 4) plus ORG-N (index 2). The inflow
                    // carries no NO3-N term, so that column is written as 0.
                    double so = (vars.BSUMZU[4, 1] + vars.BSUMZU[2, 1])/ss8888;

                    writer.Write(evdania.Gesim.Core.Properties.Resources.Zulauf);
                    
                    writer.Write(vars.QSUMZU[1]/ss8888, ifgs); 
                    writer.Write(vars.BSUMZU[0,1]/ss8888, ifgs); 
                    writer.Write(vars.BSUMZU[1,1]/ss8888, ifgs); 
                    writer.Write(vars.BSUMZU[3,1]/ss8888, ifgs); 
                    writer.Write(vars.BSUMZU[4,1]/ss8888, ifgs); 
                    writer.Write(vars.BSUMZU[2,1]/ss8888, ifgs); 
                    writer.Write(0.0d, ifgs); 
                    writer.Write(so, ifgs);

                   

                    writer.NextLine();

                    // Outflow volume counts both the plant outlet (QSUMAB) and the overflow at the
                    // plant (QUEB).
                    double qa = (vars.QSUMAB[1] + vars.QUEB[1])/ss8888;
                    double sb;
                    for (int i = 0; i < 6; i++)
                    {
                        // Each outflow load adds the outlet load and the overflow load of the same
                        // component, matching the combined volume in qa.
                        summeAb[i] = vars.BSUMAB[i, 1] + vars.BUEB[i, 1];
                    }

                    // Outflow Nges adds NO3-N from NO3NES[1] to NH4-N and ORG-N, e.g. 400 + 250 +
                    // 150 = 800 kg/a.
                    sb = summeAb[4]/ss8888 + vars.NO3NES[1]/ss8888 + summeAb[2]/ss8888;

                    writer.Write(evdania.Gesim.Core.Properties.Resources.Ablauf);
                    writer.Write(qa, ifgs); 
                    writer.Write(summeAb[0]/ss8888, ifgs); 
                    writer.Write(summeAb[1]/ss8888, ifgs); 
                    writer.Write(summeAb[3]/ss8888, ifgs); 
                    writer.Write(summeAb[4]/ss8888, ifgs); 
                    writer.Write(summeAb[2]/ss8888, ifgs); 
                    writer.Write(vars.NO3NES[1]/ss8888, ifgs);
                    writer.Write(sb, ifgs);
                    writer.NextLine();
                }

                if (vars.JGEOUT == 1)
                {
                    // With KOSOK1 and IN9999 both true, vars.UEBGEB is written as it stands. With
                    // IN8888 it is first rebuilt from SUEGEB. Otherwise only a warning is queued,
                    // and the area and total rows are left out.
                    if (vars.KOSOK1 && vars.IN9999)
                    {
                        writer.Write(evdania.Gesim.Core.Properties.Resources.UeberlaufGebiet);
                        // The Q column of the area row is written as a bare 0; only loads follow.
                        writer.Write(0);
                        writer.Write(vars.UEBGEB[0], ifgs);
                        writer.Write(vars.UEBGEB[1], ifgs);
                        writer.Write(vars.UEBGEB[3], ifgs);
                        // UEBGEB[2] is the area's total nitrogen, split by the fraction FBNH4N.
                        // With 100 kg/a and FBNH4N 0.3, the row shows 30 NH4-N, 70 ORG-N and 100
                        // Nges.
                        writer.Write(vars.FBNH4N * vars.UEBGEB[2], ifgs);
                        writer.Write((1.0d - vars.FBNH4N) * vars.UEBGEB[2], ifgs);
                        writer.Write(0.0d, ifgs);
                        writer.Write(vars.UEBGEB[2], ifgs);
                        writer.NextLine();

                        // Each term is truncated before adding, e.g. 2.6 + 3.6 + 1.0 gives 2 + 3 +
                        // 1 = 6. The text report's GESAMTEMISSION row truncates the sum once and
                        // gives 7 for the same inputs.
                        int iges = (int)(summeAb[4]/ss8888) + (int)(summeAb[2]/ss8888) + (int)(vars.NO3NES[1]/ss8888);

                        // Passing NYEAR as the divisor turns the outflow sums into annual means
                        // before they are added to the annual area overflow.
                        SetGesamtemission(vars, summeAb, ss8888, iges, ss);


                        writer.Write(evdania.Gesim.Core.Properties.Resources.Gesamtemission);
                        // As in the area row, the Q column is a bare 0, followed by the seven ss
                        // values.
                        writer.Write(0);

                       for(int i=0; i<ss.Length; i++)
                       {
                           writer.Write(ss[i], ifgs);
                       }

                        writer.NextLine();
                    }
                    else if (vars.IN8888)
                    {
                        // Annual area means are rebuilt from SUEGEB, truncated to whole numbers,
                        // and stored in the shared vars.UEBGEB. WriteFormatierteAusgabe has
                        // already stored the same values, and WriteLaufzeitergebnisse below
                        // replaces them with run totals.
                        for(int i=0; i<4; i++)
                        {
                            vars.UEBGEB[i] = (int)(vars.SUEGEB[i]/vars.NYEAR);
                        }

                        writer.Write(evdania.Gesim.Core.Properties.Resources.UeberlaufGebiet);
                        writer.Write(0);
                        writer.Write(vars.UEBGEB[0], ifgs);
                        writer.Write(vars.UEBGEB[1], ifgs);
                        writer.Write(vars.UEBGEB[3], ifgs);
                        writer.Write(vars.FBNH4N * vars.UEBGEB[2], ifgs);
                        writer.Write((1.0d - vars.FBNH4N) * vars.UEBGEB[2], ifgs);
                        writer.Write(0.0d, ifgs);
                        writer.Write(vars.UEBGEB[2], ifgs);
                        writer.NextLine();

                        int iges = (int)(summeAb[4]/ss8888) + (int)(summeAb[2]/ss8888) + (int)(vars.NO3NES[1]/ss8888);
                        SetGesamtemission(vars, summeAb, ss8888, iges, ss);

                        writer.Write(evdania.Gesim.Core.Properties.Resources.Gesamtemission);
                        writer.Write(0);
                        for(int i=0; i<ss.Length; i++)
                        {
                            writer.Write(ss[i], ifgs);
                        }

                        writer.NextLine();
                    }
                    else
                    {
                        // No area-overflow source applies here: a warning formatted with INPLFD is
                        // added through Meldungen. The run-time section below is still written.
                        Meldungen.Add(evdania.Gesim.Core.Properties.Resources.MsgTypWarnung,
                            string.Format(evdania.Gesim.Core.Properties.Resources.LfdNichtVollstaendig, vars.INPLFD));
                    }

                    // Run totals are written after the annual area rows, so they appear only when
                    // JGEOUT is 1.
                    WriteLaufzeitergebnisse(vars, writer);
                }

                if (vars.JKAOUT == 1)
                    {
                        writer.Write("MITTLERE MISCHWASSERKONZENTRATIONEN");
                        writer.NextLine();
                        ifgs = 2;

                        writer.Write("Herkunft, BSB [mg/l], CSB [mg/l], PHOSPHOR [mg/l], NH4-N [mg/l], ORG-N [mg/l],NO3-N [mg/l], Nges [mg/l],");
                        writer.NextLine();

                        // Concentration is load / volume × 1000: kg per cbm equals g/l, and ×1000
                        // gives mg/l. For example, 5000 kg BSB in 20000 cbm is 250 mg/l. Run
                        // totals are used directly because NYEAR cancels in the ratio. A QSUMZU[1]
                        // of 0 gives infinity or NaN.
                        double so = (vars.BSUMZU[4, 1] + vars.BSUMZU[2, 1]) / vars.QSUMZU[1] * 1000.0d;

                        for (int i = 0; i < 6; i++)
                        {
                            summeZu[i] = vars.BSUMZU[i, 1] / vars.QSUMZU[1] * 1000.0d;
                        }

                        writer.Write(evdania.Gesim.Core.Properties.Resources.Zulauf);
                        writer.Write(summeZu[0], ifgs);
                        writer.Write(summeZu[1], ifgs);
                        writer.Write(summeZu[3], ifgs);
                        writer.Write(summeZu[4], ifgs);
                        writer.Write(summeZu[2], ifgs);
                        writer.Write(0.0d, ifgs);
                        writer.Write(so, ifgs);
                        writer.NextLine();

                        // Outflow concentrations divide the combined outlet and overflow loads in
                        // summeAb by the combined volume of both.
                        double qa = vars.QSUMAB[1] + vars.QUEB[1];
                        double sb = (summeAb[4] + summeAb[2] + vars.NO3NES[1])/qa *1000.0d;

                        for (int i = 0; i < 6; i++)
                        {
                            summeUeb[i] = summeAb[i] / qa * 1000.0d;
                        }

                        writer.Write(evdania.Gesim.Core.Properties.Resources.Ablauf);
                        writer.Write(summeUeb[0], ifgs);
                        writer.Write(summeUeb[1], ifgs);
                        writer.Write(summeUeb[3], ifgs);
                        writer.Write(summeUeb[4], ifgs);
                        writer.Write(summeUeb[2], ifgs);
                        writer.Write(vars.NO3NES[1] / qa * 1000.0d, ifgs);
                        writer.Write(sb, ifgs);
                        writer.NextLine();

                        ifgs = 0;

                        if (vars.QUEB[1] >= 0.001)
                        {
                            sb = (int)(vars.BUEB[4, 1] / vars.QUEB[1] * 1000.0d);
                            for (int i = 0; i < 6; i++)
                            {
                                ckmaUeb[i] = vars.BUEB[i, 1] / vars.QUEB[1] * 1000.0d;
                            }

                        }

                        writer.Write("MITTLERER TROCKENSUBSTANZ-GEHALT IM BELEBUNGSBECKEN");
                        writer.NextLine();
                        writer.Write("TSc [kg], TSn [kg], TSp [kg], TSges [kg]");
                        writer.NextLine();

                        // ISUMTS[1] is the shared divisor that turns each accumulated dry-matter
                        // and sludge-production sum into a mean; if it is 0 the results are
                        // infinity or NaN.
                        double isuts = vars.ISUMTS[1];
                        // One group of three tables per index j below NSUBST, with the headers
                        // repeated for every j.
                        for (int j = 0; j < vars.NSUBST; j++)
                        {
                            writer.Write(vars.TSCSUM[j, 1] / isuts, ifgs);
                            writer.Write(vars.TSNSUM[j, 1] / isuts, ifgs);
                            writer.Write(vars.TSPSUM[j, 1] / isuts, ifgs);
                            writer.Write(vars.TSGSUM[j, 1] / isuts, ifgs);
                            writer.NextLine();

                            writer.Write("MITTLERE SCHLAMMPRODUKTION IM BELEBUNGSBECKEN");
                            writer.NextLine();
                            writer.Write("USc [kg/d], USn [kg/d], USp [kg/d], USges [kg/d]");
                            writer.NextLine();

                            writer.Write(vars.USCSUM[j, 1] / isuts, ifgs);
                            writer.Write(vars.USNSUM[j, 1] / isuts, ifgs);
                            writer.Write(vars.USPSUM[j, 1] / isuts, ifgs);
                            writer.Write(vars.USGSUM[j, 1] / isuts, ifgs);
                            writer.NextLine();

                            writer.Write("MITTLERES SCHLAMMALTER IM BELEBUNGSBECKEN");
                            writer.NextLine();
                            writer.WriteLine("TC [d], TN [d]");

                            // Sludge age is mass over daily production, e.g. 3000 kg / 150 kg/d =
                            // 20 d; the ISUMTS divisor cancels, so raw sums are used. TN is
                            // computed only when MITNTB[j] is 1; otherwise a 0 fills its column.
                            if (vars.MITNTB[j] == 1)
                            {
                                writer.Write(vars.TSCSUM[j, 1] / vars.USCSUM[j, 1], ifgs);
                                writer.Write(vars.TSNSUM[j, 1] / vars.USNSUM[j, 1], ifgs);
                            }
                            else
                            {
                                writer.Write(vars.TSCSUM[j, 1] / vars.USCSUM[j, 1], ifgs);
                                writer.Write(0);
                            }

                            writer.NextLine();
                        }
                    }
            }
        }

        /// <summary>
        /// Fills the total emission row: each load column is the plant outflow divided by
        /// divisor (NYEAR for annual means, 1 for whole-run totals) plus the area overflow,
        /// truncated to an integer; the last column adds the area nitrogen to iges. That is an
        /// integer addition: UEBGEB entries hold whole numbers, because every assignment to them
        /// in this file casts to int.
        /// </summary>
        private static void SetGesamtemission(Vars vars, double[] summeAb, double divisor, int iges, int[] ss)
        {
            // For example, 5000 kg BSB over 5 years plus an area overflow of 300 kg/a gives
            // (int)(1000 + 300) = 1300.
            ss[0] = (int)(summeAb[0]/divisor + vars.UEBGEB[0]);
            ss[1] = (int)(summeAb[1]/divisor + vars.UEBGEB[1]);
            ss[2] = (int)(summeAb[3]/divisor + vars.UEBGEB[3]);
            ss[3] = (int)(summeAb[4]/divisor + vars.FBNH4N * vars.UEBGEB[2]);
            ss[4] = (int)(summeAb[2]/divisor + (1.0d - vars.FBNH4N) * vars.UEBGEB[2]);
            // NO3-N has no area share, so only the outflow part counts.
            ss[5] = (int)(vars.NO3NES[1]/divisor);
            ss[6] = iges + vars.UEBGEB[2];
        }

        /// <summary>
        /// Repeats WriteCSV's load and total-emission rows as whole-run totals, without dividing by
        /// NYEAR, into a writer that the caller opened and disposes. WriteCSV calls it only when
        /// JGEOUT is 1, so its first block always runs from there. summeAb here is a local array
        /// filled only inside that block, and the JGEOUT rows read it.
        /// </summary>
        public static void WriteLaufzeitergebnisse(Vars vars, CSVWriterEx writer)
        {
            int ifgs = 2;
            double[] summeAb = new double[6];

            int[] ss = new int[7];

            if (vars.JKAOUT == 1 || vars.JGEOUT == 1)
            {
                writer.Write("LAUFZEIT MISCHWASSERFRACHTEN");
                writer.NextLine();
                writer.Write("Herkunft, Q [cbm], BSB [kg], CSB [kg], PHOSPHOR [kg], NH4-N [kg], ORG-N [kg], NO3-N [kg], Nges [kg]");
                writer.NextLine();

                // Inflow Nges is truncated to an int, while the other columns are written from
                // their double values.
                int so = (int)(vars.BSUMZU[4, 1] + vars.BSUMZU[2, 1]);

                writer.Write(evdania.Gesim.Core.Properties.Resources.Zulauf);
                writer.Write(vars.QSUMZU[1], ifgs); 
                writer.Write(vars.BSUMZU[0,1], ifgs); 
                writer.Write(vars.BSUMZU[1,1], ifgs); 
                writer.Write(vars.BSUMZU[3,1], ifgs); 
                writer.Write(vars.BSUMZU[4,1], ifgs); 
                writer.Write(vars.BSUMZU[2,1], ifgs); 
                writer.Write(0.0d, ifgs); 
                writer.Write(so, ifgs);


                writer.NextLine();

                double qa = vars.QSUMAB[1] + vars.QUEB[1];
                double sb;
                for (int i = 0; i < 6; i++)
                {
                    summeAb[i] = vars.BSUMAB[i, 1] + vars.BUEB[i, 1];
                }
                sb = summeAb[4] + vars.NO3NES[1] + summeAb[2];

                writer.Write(evdania.Gesim.Core.Properties.Resources.Ablauf);
                writer.Write(qa, ifgs);
                writer.Write(summeAb[0], ifgs);
                writer.Write(summeAb[1], ifgs);
                writer.Write(summeAb[3], ifgs);
                writer.Write(summeAb[4], ifgs);
                writer.Write(summeAb[2], ifgs);
                writer.Write(vars.NO3NES[1], ifgs);
                writer.Write(sb, ifgs);
                writer.NextLine();
            }

            if (vars.JGEOUT == 1)
            {
                if (vars.KOSOK1 && vars.IN9999)
                {
                    writer.Write(evdania.Gesim.Core.Properties.Resources.UeberlaufGebiet);
                    writer.Write(0);
                    writer.Write(vars.UEBGEB[0], ifgs);
                    writer.Write(vars.UEBGEB[1], ifgs);
                    writer.Write(vars.UEBGEB[3], ifgs);
                    writer.Write(vars.FBNH4N * vars.UEBGEB[2], ifgs);
                    writer.Write((1.0d - vars.FBNH4N) * vars.UEBGEB[2], ifgs);
                    writer.Write(0.0d, ifgs);
                    writer.Write(vars.UEBGEB[2], ifgs);
                    writer.NextLine();

                    // Each term is truncated on its own, as in the annual CSV row.
                    int iges = (int)(summeAb[4]) + (int)(vars.NO3NES[1]) + (int)(summeAb[2]);

                    // Divisor 1 keeps the outflow loads as run totals. In this branch vars.UEBGEB
                    // is added as it stands, the same values the annual rows used, since nothing
                    // here rescales it.
                    SetGesamtemission(vars, summeAb, 1, iges, ss);

                    writer.Write(evdania.Gesim.Core.Properties.Resources.Gesamtemission);
                    writer.Write(0);

                    for (int i = 0; i < ss.Length; i++)
                    {
                        writer.Write(ss[i], ifgs);
                    }

                    writer.NextLine();
                    // Returning here stops the IN8888 branch from also running. Unlike WriteCSV,
                    // this method adds no warning when neither flag is set.
                    return;
                }

                if (vars.IN8888)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        // Truncated run totals replace the annual means in the shared vars.UEBGEB,
                        // and they remain there after Write returns.
                        vars.UEBGEB[i] = (int)(vars.SUEGEB[i]);
                    }

                    writer.Write(evdania.Gesim.Core.Properties.Resources.UeberlaufGebiet);
                    writer.Write(0);
                    writer.Write(vars.UEBGEB[0], ifgs);
                    writer.Write(vars.UEBGEB[1], ifgs);
                    writer.Write(vars.UEBGEB[3], ifgs);
                    writer.Write(vars.FBNH4N * vars.UEBGEB[2], ifgs);
                    writer.Write((1.0d - vars.FBNH4N) * vars.UEBGEB[2], ifgs);
                    writer.Write(0.0d, ifgs);
                    writer.Write(vars.UEBGEB[2], ifgs);
                    writer.NextLine();

                    int iges = (int)(summeAb[4]) + (int)(vars.NO3NES[1]) + (int)(summeAb[2]);
                    SetGesamtemission(vars, summeAb, 1, iges, ss);

                    writer.Write(evdania.Gesim.Core.Properties.Resources.Gesamtemission);
                    writer.Write(0);

                    for (int i = 0; i < ss.Length; i++)
                    {
                        writer.Write(ss[i], ifgs);
                    }

                    writer.NextLine();
                }
            }
        }

    #region ### Formatierte Ausgabe ###

        /// <summary>
        /// Separator lines of the text report: a short double rule under section titles, a short
        /// single rule around the activated-sludge tables, and a long single rule around the load
        /// and concentration tables.
        /// </summary>
        private const string KURZDOPPELLINIE = " =========================";
        private const string KURZEINFACHLINIE = " -----------------------------------------";
        private const string LANGEINFACHLINIE = " ------------------------------------------------------------------------------------------------------------------------------";

        /// <summary>
        /// Writes the fixed-width report. Each number is right-aligned in 12 characters (10 in the
        /// sludge tables) with F0 or F2, so values line up under the header strings; changing a
        /// label's padding shifts every column after it. string.Format uses the current culture, so
        /// the decimal separator of F2 values follows it.
        /// </summary>
        public static void WriteFormatierteAusgabe(Vars vars, string directory)
        {
            // Path.Combine returns OUTGLS alone when OUTGLS is a rooted path.
            string btxtGls = Path.Combine(directory, vars.OUTGLS);
            double[] summeZu = new double[6];
            double[] summeAb = new double[6];
            double[] summeUeb = new double[6];
            double[] ckmaUeb = new double[6];

            int[] ss = new int[7];
            double ss8888 = vars.NYEAR;

            using (CSVWriter writer = new CSVWriter(btxtGls, true, Encoding.UTF8))
            {
                // This block also runs when only JGEOUT is set, so summeAb is filled before the
                // later blocks read it.
                if (vars.JKAOUT == 1 || vars.JGEOUT == 1)
                {
                    writer.WriteLine(" MITTLERE JAHRESERGEBNISSE");
                    writer.WriteLine(KURZDOPPELLINIE);
                    writer.NextLine();
                    writer.NextLine();

                    writer.WriteLine(" MISCHWASSERFRACHTEN");
                    writer.NextLine();
                    writer.WriteLine(LANGEINFACHLINIE);
                    writer.WriteLine("                                      Q           BSB         CSB    PHOSPHOR       NH4-N       ORG-N       NO3-N        Nges");
                    writer.WriteLine(LANGEINFACHLINIE);
                    writer.WriteLine("                                   [cbm/a]      [kg/a]      [kg/a]      [kg/a]      [kg/a]      [kg/a]      [kg/a]      [kg/a]");
                    writer.WriteLine(LANGEINFACHLINIE);

                    // Inflow Nges (NH4-N + ORG-N) is truncated to an int, while F0 on the other
                    // columns rounds, e.g. 2.6 prints as 3.
                    int so = (int)((vars.BSUMZU[4, 1] + vars.BSUMZU[2, 1])/ss8888);

                    writer.WriteLine(" ZULAUF                       " +
                        string.Format("{0,12:F0}", vars.QSUMZU[1]/ss8888) +
                        string.Format("{0,12:F0}", vars.BSUMZU[0,1]/ss8888) +
                        string.Format("{0,12:F0}", vars.BSUMZU[1,1]/ss8888) +
                        string.Format("{0,12:F0}", vars.BSUMZU[3,1]/ss8888) +
                        string.Format("{0,12:F0}", vars.BSUMZU[4,1]/ss8888) +
                        string.Format("{0,12:F0}", vars.BSUMZU[2,1]/ss8888) +
                        string.Format("{0,12:F0}", 0) +
                        string.Format("{0,12:F0}", so));

                    writer.WriteLine(" ABLAUF");

                    double qa = vars.QSUMAB[1] + vars.QUEB[1];
                    int fb,z;
                    for (int i = 0; i < 6; i++)
                    {
                        summeAb[i] = vars.BSUMAB[i, 1] + vars.BUEB[i, 1];
                    }

                    // Outflow Nges per year sums NH4-N, NO3-N and ORG-N, each truncated before
                    // adding.
                    fb = (int)(summeAb[4]/ss8888) + (int)(vars.NO3NES[1]/ss8888) + (int)(summeAb[2]/ss8888);

                    writer.WriteLine("          GESAMT (KA)         " +
                        string.Format("{0,12:F0}", qa/ss8888) +
                        string.Format("{0,12:F0}", summeAb[0]/ss8888) +
                        string.Format("{0,12:F0}", summeAb[1]/ss8888) +
                        string.Format("{0,12:F0}", summeAb[3]/ss8888) +
                        string.Format("{0,12:F0}", summeAb[4]/ss8888) +
                        string.Format("{0,12:F0}", summeAb[2]/ss8888) +
                        string.Format("{0,12:F0}", vars.NO3NES[1]/ss8888) +
                        string.Format("{0,12:F0}", fb));


                    z = (int)(vars.BUEB[4, 1]/ss8888);

                    // The overflow at the plant is listed as the share already contained in GESAMT
                    // (KA), because qa and summeAb include QUEB and BUEB.
                    writer.WriteLine("   davon  UEBERLAUF (KA)      " +
                        string.Format("{0,12:F0}", vars.QUEB[1]/ss8888) +
                        string.Format("{0,12:F0}", vars.BUEB[0, 1]/ss8888) +
                        string.Format("{0,12:F0}", vars.BUEB[1, 1]/ss8888) +
                        string.Format("{0,12:F0}", vars.BUEB[3, 1]/ss8888) +
                        string.Format("{0,12:F0}", vars.BUEB[4, 1]/ss8888) +
                        string.Format("{0,12:F0}", vars.BUEB[2, 1]/ss8888) +
                        string.Format("{0,12:F0}", 0) +
                        string.Format("{0,12:F0}", z));

                    writer.NextLine();
                }

                if (vars.JGEOUT == 1)
                {
                    if (vars.KOSOK1 && vars.IN9999)
                    {
                        // The wider label takes the place of the Q column, which this row leaves
                        // out, so the first value falls under BSB.
                        string s = " UEBERLAUF(GEBIET)                        ";
                        s = s + string.Format("{0,12:F0}", vars.UEBGEB[0]);
                        s = s + string.Format("{0,12:F0}", vars.UEBGEB[1]);
                        s = s + string.Format("{0,12:F0}", vars.UEBGEB[3]);
                        s = s + string.Format("{0,12:F0}", vars.FBNH4N * vars.UEBGEB[2]);
                        s = s + string.Format("{0,12:F0}", (1.0 - vars.FBNH4N) * vars.UEBGEB[2]);
                        s = s + string.Format("{0,12:F0}",  0);
                        s = s + string.Format("{0,12:F0}", vars.UEBGEB[2]);

                        writer.WriteLine(s);
                        writer.NextLine();

                        // The sum is truncated once, e.g. 2.6 + 3.6 + 1.0 gives 7.
                        int iges = (int)(summeAb[4]/ss8888 + summeAb[2]/ss8888 + vars.NO3NES[1]/ss8888);

                        SetGesamtemission(vars, summeAb, ss8888, iges, ss);

                        s = " GESAMTEMISSION                           ";
                        for (int i = 0; i < ss.Length; i++)
                        {
                            s = s + string.Format("{0,12:F0}", ss[i]);
                        }

                        writer.WriteLine(s);
                        writer.NextLine();
                    }
                    else if (vars.IN8888)
                    {
                        string s;

                        for (int i = 0; i < 4; i++)
                        {
                            // These are the same annual means that WriteCSV computes later, stored
                            // in the shared vars.UEBGEB.
                            vars.UEBGEB[i] = (int)(vars.SUEGEB[i]/vars.NYEAR);
                        }

                        s = " UEBERLAUF(GEBIET)                       ";

                        s = s + string.Format("{0,12:F0}", vars.UEBGEB[0]);
                        s = s + string.Format("{0,12:F0}", vars.UEBGEB[1]);
                        s = s + string.Format("{0,12:F0}", vars.UEBGEB[3]);
                        s = s + string.Format("{0,12:F0}", vars.FBNH4N * vars.UEBGEB[2]);
                        s = s + string.Format("{0,12:F0}", (1.0 - vars.FBNH4N) * vars.UEBGEB[2]);
                        s = s + string.Format("{0,12:F0}", 0);
                        s = s + string.Format("{0,12:F0}", vars.UEBGEB[2]);

                        writer.WriteLine(s);

                        int iges = (int)(summeAb[4]/ss8888 + summeAb[2]/ss8888 + vars.NO3NES[1]/ss8888);
                        SetGesamtemission(vars, summeAb, ss8888, iges, ss);

                        s = " GESAMTEMISSION                           ";

                        for (int i = 0; i < ss.Length; i++)
                        {
                            s = s + string.Format("{0,12:F0}", ss[i]);
                        }

                        writer.WriteLine(s);
                        writer.NextLine();
                    }
                    else
                    {
                        // No area-overflow source applies, so only a warning formatted with INPLFD
                        // is queued, and the area and total rows are omitted.
                        Meldungen.Add(evdania.Gesim.Core.Properties.Resources.MsgTypWarnung,
                            string.Format(evdania.Gesim.Core.Properties.Resources.LfdNichtVollstaendig, vars.INPLFD));
                    }


                }

                if (vars.JKAOUT == 1)
                {
                    writer.WriteLine(" MISCHWASSERKONZENTRATIONEN");
                    writer.WriteLine(LANGEINFACHLINIE);
                    writer.NextLine();

                    writer.WriteLine(LANGEINFACHLINIE);
                    writer.WriteLine("                                                  BSB         CSB    PHOSPHOR       NH4-N       ORG-N       NO3-N        Nges");
                    writer.WriteLine(LANGEINFACHLINIE);
                    writer.WriteLine("                                                [mg/l]      [mg/l]      [mg/l]      [mg/l]      [mg/l]      [mg/l]      [mg/l]");
                    writer.WriteLine(LANGEINFACHLINIE);
                    writer.NextLine();

                    // Concentrations are in mg/l, computed as load / volume × 1000. so is
                    // truncated to an int, while the other columns use F2.
                    int so = (int)((vars.BSUMZU[4,1] + vars.BSUMZU[2,1]) / vars.QSUMZU[1] * 1000.0d);
                    for (int i = 0; i < 6; i++)
                    {
                        summeZu[i] = vars.BSUMZU[i, 1] / vars.QSUMZU[1] * 1000.0d;
                    }

                    writer.WriteLine(" ZULAUF                                   " +
                        string.Format("{0,12:F2}", summeZu[0]) +
                        string.Format("{0,12:F2}", summeZu[1]) +
                        string.Format("{0,12:F2}", summeZu[3]) +
                        string.Format("{0,12:F2}", summeZu[4]) +
                        string.Format("{0,12:F2}", summeZu[2]) +
                        string.Format("{0,12:F2}", 0) +
                        string.Format("{0,12:F2}", so));

                    writer.WriteLine(" ABLAUF");

                    double qa = vars.QSUMAB[1] + vars.QUEB[1];
                    // Outflow Nges concentration over the combined outlet and overflow volume,
                    // truncated to an int.
                    int sb = (int)((summeAb[4] + summeAb[2] + vars.NO3NES[1])/qa*1000.0d);

                    for (int i = 0; i < 6; i++)
                    {
                        summeUeb[i] = summeAb[i] / qa * 1000.0d;
                    }

                    writer.WriteLine("          GESAMT (KA)                     " +
                        string.Format("{0,12:F2}", summeUeb[0]) +
                        string.Format("{0,12:F2}", summeUeb[1]) +
                        string.Format("{0,12:F2}", summeUeb[3]) +
                        string.Format("{0,12:F2}", summeUeb[4]) +
                        string.Format("{0,12:F2}", summeUeb[2]) +
                        string.Format("{0,12:F2}", vars.NO3NES[1] / qa * 1000.0d) +
                        string.Format("{0,12:F2}", sb));

                    // Overflow concentrations are computed and printed only when the overflow
                    // volume is at least 0.001 cbm; otherwise the row is left out, and no division
                    // by a near-zero volume takes place.
                    if (vars.QUEB[1] >= 0.001)
                    {
                        sb = (int)(vars.BUEB[4, 1] / vars.QUEB[1] * 1000.0d);
                        for (int i = 0; i < 6; i++)
                        {
                            ckmaUeb[i] = vars.BUEB[i, 1] / vars.QUEB[1] * 1000.0d;
                        }
                        writer.WriteLine("   davon  UEBERLAUF (KA)                  " +
                        string.Format("{0,12:F0}", ckmaUeb[0]) +
                        string.Format("{0,12:F0}", ckmaUeb[1]) +
                        string.Format("{0,12:F0}", ckmaUeb[3]) +
                        string.Format("{0,12:F0}", ckmaUeb[4]) +
                        string.Format("{0,12:F0}", ckmaUeb[2]) +
                        string.Format("{0,12:F0}", 0) +
                        string.Format("{0,12:F0}", sb));
                    }
                    writer.NextLine();
                    writer.NextLine();

                    writer.WriteLine(" MITTLERE JAHRESERGEBNISSE (FORTSETZUNG)");
                    writer.WriteLine(KURZDOPPELLINIE);
                    writer.NextLine();
                    writer.NextLine();

                    writer.WriteLine(" MITTLERER TROCKENSUBSTANZ-GEHALT IM BELEBUNGSBECKEN");
                    writer.NextLine();
                    
                    writer.WriteLine(KURZEINFACHLINIE);
                    writer.WriteLine("       TSc       TSn       TSp     TSges");
                    writer.WriteLine(KURZEINFACHLINIE);
                    writer.WriteLine("       [kg]      [kg]      [kg]      [kg]");
                    writer.WriteLine("   [kg/cbm]  [kg/cbm]  [kg/cbm]  [kg/cbm]");
                    writer.WriteLine(KURZEINFACHLINIE);

                    // ISUMTS[1] turns the accumulated sums into means. VSUBST[j] further divides
                    // dry matter into kg per cbm, e.g. 3000 kg in 1500 cbm gives 2.000.
                    double isuts = vars.ISUMTS[1];
                    for (int j = 0; j < vars.NSUBST; j++)
                    {
                        writer.WriteLine(string.Format(" {0,10:F0}", vars.TSCSUM[j, 1] / isuts) +
                            string.Format("{0,10:F0}", vars.TSNSUM[j, 1] / isuts) +
                            string.Format("{0,10:F0}", vars.TSPSUM[j, 1] / isuts) +
                            string.Format("{0,10:F0}", vars.TSGSUM[j, 1] / isuts));

                        writer.NextLine();

                        writer.WriteLine(string.Format(" {0,10:F3}", vars.TSCSUM[j, 1] / isuts / vars.VSUBST[j]) +
                            string.Format("{0,10:F3}", vars.TSNSUM[j, 1] / isuts / vars.VSUBST[j]) +
                            string.Format("{0,10:F3}", vars.TSPSUM[j, 1] / isuts / vars.VSUBST[j]) +
                            string.Format("{0,10:F3}", vars.TSGSUM[j, 1] / isuts / vars.VSUBST[j]));

                        writer.NextLine();
                        writer.NextLine();
                        writer.NextLine();
                        writer.WriteLine(" MITTLERE SCHLAMMPRODUKTION IM BELEBUNGSBECKEN");
                        writer.NextLine();
                        writer.WriteLine(KURZEINFACHLINIE);
                        writer.WriteLine("       USc       USn       USp     USges");
                        writer.WriteLine(KURZEINFACHLINIE);
                        writer.WriteLine("     [kg/d]    [kg/d]    [kg/d]    [kg/d]");
                        writer.WriteLine(KURZEINFACHLINIE);

                        writer.WriteLine(string.Format(" {0,10:F0}", vars.USCSUM[j, 1] / isuts) +
                            string.Format("{0,10:F0}", vars.USNSUM[j, 1] / isuts) +
                            string.Format("{0,10:F0}", vars.USPSUM[j, 1] / isuts) +
                            string.Format("{0,10:F0}", vars.USGSUM[j, 1] / isuts));

                        writer.NextLine();
                        writer.NextLine();
                        writer.NextLine();
                        writer.WriteLine(" MITTLERES SCHLAMMALTER IM BELEBUNGSBECKEN");
                        writer.NextLine();
                        writer.WriteLine(KURZEINFACHLINIE);
                        writer.WriteLine("        TC        TN");
                        writer.WriteLine(KURZEINFACHLINIE);
                        writer.WriteLine("        [d]       [d]");
                        writer.WriteLine(KURZEINFACHLINIE);

                        // A TN column is printed only when MITNTB[j] is 1; otherwise the row ends
                        // after TC, whereas the CSV writes 0 in that place.
                        if (vars.MITNTB[j] == 1)
                        {
                            writer.WriteLine
                                (
                                " " + string.Format("{0,10:F0}", vars.TSCSUM[j, 1] / vars.USCSUM[j, 1]) +
                                string.Format("{0,10:F0}", vars.TSNSUM[j, 1] / vars.USNSUM[j, 1])
                                );
                        }
                        else
                        {
                            writer.WriteLine
                                (
                                " " + string.Format("{0,10:F0}", vars.TSCSUM[j, 1] / vars.USCSUM[j, 1])
                                );
                        }

                        writer.NextLine();
                        writer.NextLine();
                    }
                }
            }
        }

    #endregion Formatierte Ausgabe
    }
}
