/*
 * Writes a dry-day result report from the shared Vars state as two files in the given directory: a
 * fixed-width text report named by OUTGLS, and a CSV named the same but with a .csv extension.
 * Write calls the text writer first and the CSV writer second, and only then zeroes the outflow,
 * overflow, nitrate, sludge-production and basin-solids sums, so both outputs read the same values
 * and must run before that reset. Both writers derive the same figures: inflow split of nitrogen
 * by FBNH4N, outflow loads as outflow plus overflow, concentrations as load over flow times 1000,
 * and a solids and sludge-age block repeated NSUBST times.
 */
using System;
using System.IO;
using System.Text;

using Evdania.IO;

namespace evdania.Gesim.Core
{
	internal class KaOut2
	{
		#region Strings
		/// <summary>
		/// Separator lines for the text report; the leading space keeps them in the one-column
		/// indent used by every report line.
		/// </summary>
		private const string KURZDOPPELLINIE = " =========================";
		private const string LANGEDOPPELLINIE = " ===============================================";
		private const string KURZEINFACHLINIE = " -----------------------------------------";
		private const string LANGEINFACHLINIE = " ------------------------------------------------------------------------------------------------------------------------------";
		#endregion

		#region Helper

		/// <summary>
		/// Writing both files reads the index-0 accumulators that are cleared below, so the reset
		/// has to stay after both writer calls or the files would show zeros.
		/// </summary>
		public static void Write(Vars vars, string directory)
		{
			WriteFormatierteAusgabe(vars, directory);
			WriteCSV(vars, directory);

			// Only column 0 of each of the six substance rows is cleared; any other columns of
			// BUEB and BSUMAB keep their values.
			for (int hs = 0; hs < 6; hs++)
			{
				vars.BUEB[hs, 0] = 0;
				vars.BSUMAB[hs, 0] = 0;
			}

			vars.QSUMAB[0] = 0.0f;
			vars.QUEB[0] = 0.0f;
			vars.NO3NES[0] = 0.0f;
			vars.USCS = 0.0f;
			vars.USNS = 0.0f;
			vars.USPS = 0.0f;


			// The basin solids sums are cleared here, but XMC, XMN and XMP, which the reports
			// print next to them, are not touched.
			vars.TSCS = 0.0f;
			vars.TSNS = 0.0f;
			vars.TSPS = 0.0f;
		}

		public static void WriteCSV(Vars vars, string directory)
		{
			double XMK;
			double[] BSUM = new double[6];
			double[] CZU = new double[6];
			double[] CAB = new double[6];
			double[] CUE = new double[6];
			string outkastr, kanam;
			double BSUMGE;

			// BDRY[2] is the total nitrogen inflow load, written as Nges; the NH4-N and organic-N
			// columns below are FBNH4N and 1 - FBNH4N shares of it.
			BSUMGE = vars.BDRY[2];


			// Neu erstellen oder Existierende bearbeiten
			outkastr = Path.ChangeExtension(vars.OUTGLS, "csv");
			// The CSV takes the name in OUTGLS with its extension replaced, e.g. "day.out" becomes
			// "day.csv", placed in the given directory.
			kanam = Path.Combine(directory, outkastr);

			using (CSVWriterEx writer = new CSVWriterEx(kanam, true, Encoding.UTF8))
			{
				writer.Write("TROCKENWETTERFRACHTEN");
				writer.NextLine();
				// Each data row below writes a text label first and then eight values in this
				// column order, so the label fills the "Herkunft" column.
				writer.Write("Herkunft, Q [cbm/d], BSB [kg/d], CSB [kg/d], PHOSPHOR [kg/d], NH4-N [kg/d], ORG-N [kg/d], NO3-N [kg/d],Nges [kg/d]");
				writer.NextLine();

				// Loads and concentrations are written with two decimals; the solids section later
				// switches to zero decimals.
				int digits = 2;

				writer.Write(Properties.Resources.Zulauf);
				writer.Write(vars.QDRY, digits);
				writer.Write(vars.BDRY[0], digits);
				writer.Write(vars.BDRY[1], digits);
				writer.Write(vars.BDRY[3], digits);
				// Example: BDRY[2] = 100 kg/d and FBNH4N = 0.6 give 60 kg/d NH4-N here, 40 kg/d
				// organic N next, and 100 kg/d Nges.
				writer.Write(vars.FBNH4N * vars.BDRY[2], digits);
				writer.Write((1.0 - vars.FBNH4N) * vars.BDRY[2], digits);
				// No nitrate load is written for the inflow, so the NO3-N column holds a literal
				// 0.
				writer.Write((int?)0);
				writer.Write(BSUMGE, digits);
				writer.NextLine();

				// The outflow row counts overflow as part of the discharge, both for the flow and
				// for every substance load.
				var QAB = vars.QSUMAB[0] + vars.QUEB[0];
				for (int i = 0; i < 6; i++)
				{
					BSUM[i] = vars.BSUMAB[i, 0] + vars.BUEB[i, 0];
				}
				// Total nitrogen in the outflow is NH4-N (index 4) plus nitrate plus organic N
				// (index 2), e.g. 5 + 10 + 2 = 17 kg/d.
				XMK = BSUM[4] + vars.NO3NES[0] + BSUM[2];
				writer.Write(Properties.Resources.Ablauf);
				writer.Write(QAB, digits);
				writer.Write(BSUM[0], digits);
				writer.Write(BSUM[1], digits);
				writer.Write(BSUM[3], digits);
				writer.Write(BSUM[4], digits);
				writer.Write(BSUM[2], digits);
				writer.Write(vars.NO3NES[0], digits);
				writer.Write(XMK, digits);
				writer.NextLine();

				XMK = vars.BUEB[4, 0];


				writer.Write("TROCKENWETTERKONZENTRATIONEN");
				writer.NextLine();
				writer.Write("Herkunft, BSB [mg/l], CSB [mg/l], PHOSPHOR [mg/l], NH4-N [mg/l], ORG-N [mg/l], NO3-N [mg/l], Nges [mg/l]");
				writer.NextLine();

				// Load in kg/d divided by flow in m³/d gives kg/m³, and times 1000 gives mg/l;
				// e.g. 600 kg/d over 2000 m³/d is 0.3 kg/m³, which is 300 mg/l.
				double CSUMGE = vars.BDRY[2] / vars.QDRY * 1000.0;
				for (int i = 0; i < 4; i++)
				{
					// Index 2 holds total nitrogen in BDRY, so only its organic share is kept
					// here; the NH4-N share goes into CZU[4] below and CZU[5] stays 0.
					if (i == 2)
						CZU[i] = (1.0 - vars.FBNH4N) * vars.BDRY[i] / vars.QDRY * 1000.0;
					else
						CZU[i] = vars.BDRY[i] / vars.QDRY * 1000.0;
				}
				CZU[4] = vars.FBNH4N * vars.BDRY[2] / vars.QDRY * 1000;

				writer.Write(Properties.Resources.ZulaufTagesmittel);
				writer.Write(CZU[0], digits);
				writer.Write(CZU[1], digits);
				writer.Write(CZU[3], digits);
				writer.Write(CZU[4], digits);
				writer.Write(CZU[2], digits);
				writer.Write((int?)0);
				writer.Write(CSUMGE, digits);
				writer.NextLine();

				for (int i = 0; i < 6; i++)
				{
					BSUM[i] = vars.BSUMAB[i, 0] + vars.BUEB[i, 0];
				}

				for (int i = 0; i < 6; i++)
				{
					// Outflow concentrations divide the combined loads by the combined flow QAB,
					// so they are flow-weighted means over outflow and overflow.
					CAB[i] = BSUM[i] / QAB * 1000.0;
				}
				// Total-nitrogen outflow concentration, built from the same three parts as the
				// Nges load above.
				double p = (BSUM[4] + BSUM[2] + vars.NO3NES[0]) / QAB * 1000;

				writer.Write(Properties.Resources.AblaufTagesmittel);
				writer.Write(CAB[0], digits);
				writer.Write(CAB[1], digits);
				writer.Write(CAB[3], digits);
				writer.Write(CAB[4], digits);
				writer.Write(CAB[2], digits);
				writer.Write(vars.NO3NES[0] / QAB * 1000, digits);
				writer.Write(p, digits);
				writer.NextLine();

				if (vars.QUEB[0] >= 0.001)
				{
					p = vars.BUEB[4, 0] / vars.QUEB[0] * 1000.0;
					for (int i = 0; i < 6; i++)
					{
						CUE[i] = vars.BUEB[i, 0] / vars.QUEB[0] * 1000.0;
					}
				}

				writer.Write(Properties.Resources.ZULAUFTAGESSPITZE);
				// The peak values are scaled by 1000 like the daily means, so they share the mg/l
				// unit of the header; index 5 is written as Nges.
				writer.Write(vars.CZUMAX[0] * 1000.0, digits);
				writer.Write(vars.CZUMAX[1] * 1000.0, digits);
				writer.Write(vars.CZUMAX[3] * 1000.0, digits);
				writer.Write(vars.CZUMAX[4] * 1000.0, digits);
				writer.Write(vars.CZUMAX[2] * 1000.0, digits);
				writer.Write(0.0, digits);
				writer.Write(vars.CZUMAX[5] * 1000.0, digits);
				writer.NextLine();

				writer.Write(Properties.Resources.ABLAUFTAGESSPITZE);
				writer.Write(vars.CABMAX[0] * 1000.0, digits);
				writer.Write(vars.CABMAX[1] * 1000.0, digits);
				writer.Write(vars.CABMAX[3] * 1000.0, digits);
				writer.Write(vars.CABMAX[4] * 1000.0, digits);
				writer.Write(vars.CABMAX[2] * 1000.0, digits);
				// The outflow peak row has a nitrate value from CNOMAX, while the inflow peak row
				// above writes 0.0 for nitrate.
				writer.Write(vars.CNOMAX * 1000.0, digits);
				writer.Write(vars.CABMAX[5] * 1000.0, digits);
				writer.NextLine();

				// Solids masses, sludge production and sludge age are written as whole numbers.
				digits = 0;
				// One block per index up to NSUBST; the solids and production figures are the same
				// scalars in every block, and only the MITNTB[i] check differs per index.
				for (int i = 0; i < vars.NSUBST; i++)
				{
					writer.Write("TROCKENSUBSTANZGEHALT IM BELEBUNGSBECKEN BZW. NACHKLAERBECKEN");
					writer.NextLine();
					writer.Write("Herkunft, TSc [kg], TSn [kg], TSp [kg], TSges [kg]");
					writer.NextLine();

					writer.Write(Properties.Resources.Belebungsbecken);
					writer.Write(vars.TSCS, digits);
					writer.Write(vars.TSNS, digits);
					writer.Write(vars.TSPS, digits);
					writer.Write((vars.TSCS + vars.TSNS + vars.TSPS), digits);
					writer.NextLine();
					writer.Write(Properties.Resources.Nacklaerbecken);
					writer.Write(vars.XMC, digits);
					writer.Write(vars.XMN, digits);
					writer.Write(vars.XMP, digits);
					writer.Write((vars.XMC + vars.XMN + vars.XMP), digits);
					writer.NextLine();

					writer.Write("SCHLAMMPRODUKTION IM BELEBUNGSBECKEN");
					writer.NextLine();
					writer.Write("USc [kg/d], USn [kg/d], USp [kg/d], USges [kg/d]");
					writer.NextLine();

					writer.Write(vars.USCS, digits);
					writer.Write(vars.USNS, digits);
					writer.Write(vars.USPS, digits);
					writer.Write((vars.USCS + vars.USNS + vars.USPS), digits);
					writer.NextLine();

					writer.Write("SCHLAMMALTER IM BELEBUNGSBECKEN");
					writer.NextLine();
					writer.Write("TC [d], TN [d]");
					writer.NextLine();

					// Sludge age is solids mass over daily production, e.g. TSCS = 3000 kg and
					// USCS = 200 kg/d give 15 d. TN is written only when MITNTB[i] is 1; otherwise
					// the row has TC alone.
					if (vars.MITNTB[i] == 1)
					{
						writer.Write(vars.TSCS / vars.USCS, digits);
						writer.Write(vars.TSNS / vars.USNS, digits);
					}
					else
					{
						writer.Write(vars.TSCS / vars.USCS, digits);
					}
					writer.NextLine();
				}
			}
		}

		public static void WriteFormatierteAusgabe(Vars vars, string directory)
		{
			double XMK;
			double[] BSUM = new double[6];
			double[] CZU = new double[6];
			double[] CAB = new double[6];
			double[] CUE = new double[6];
			string kanam;
			int BSUMGE;
			//  Parameter zum Runden auf ganze Zahl.
			BSUMGE = (int)System.Math.Round(vars.BDRY[2]);

			// The text report uses the OUTGLS name unchanged, while WriteCSV replaces its
			// extension.
			kanam = Path.Combine(directory, vars.OUTGLS);
			using (CSVWriter writer = new CSVWriter(kanam, true, Encoding.UTF8))
			{
				writer.WriteLine(" - GESAMTEMISSION - ");
				writer.NextLine();
				writer.NextLine();
				writer.WriteLine(" ERGEBNISSE EINES TROCKENTAGES");
				writer.WriteLine(KURZDOPPELLINIE);
				writer.NextLine();
				writer.NextLine();
				writer.WriteLine(" TROCKENWETTERFRACHTEN");
				writer.NextLine();
				writer.WriteLine(LANGEINFACHLINIE);
				// Header labels are padded so each title ends under the right edge of a
				// 12-character value field that starts after a 30-character row label.
				writer.WriteLine("                                      Q           BSB         CSB    PHOSPHOR       NH4-N       ORG-N       NO3-N        Nges");
				writer.WriteLine(LANGEINFACHLINIE);
				writer.WriteLine("                                   [cbm/d]      [kg/d]      [kg/d]      [kg/d]      [kg/d]      [kg/d]      [kg/d]      [kg/d]");
				writer.WriteLine(LANGEINFACHLINIE);

				// Each value is right-aligned in 12 characters with no decimals, e.g. 1234.6
				// prints as "        1235".
				writer.WriteLine(" ZULAUF                       "
					+ string.Format("{0,12:F0}", vars.QDRY)
					+ string.Format("{0,12:F0}", vars.BDRY[0])
					+ string.Format("{0,12:F0}", vars.BDRY[1])
					+ string.Format("{0,12:F0}", vars.BDRY[3])
					+ string.Format("{0,12:F0}", vars.FBNH4N * vars.BDRY[2])
					+ string.Format("{0,12:F0}", (1.0 - vars.FBNH4N) * vars.BDRY[2])
					+ string.Format("{0,12:F0}", 0)
					+ string.Format("{0,12:F0}", BSUMGE)
					);

				double QAB = vars.QSUMAB[0] + vars.QUEB[0];
				for (int i = 0; i < 6; i++)
				{
					BSUM[i] = vars.BSUMAB[i, 0] + vars.BUEB[i, 0];
				}
				XMK = BSUM[4] + vars.NO3NES[0] + BSUM[2];
				writer.WriteLine(" ABLAUF");
				writer.WriteLine("          GESAMT (KA)         "
					+ string.Format("{0,12:F0}", QAB)
					+ string.Format("{0,12:F0}", BSUM[0])
					+ string.Format("{0,12:F0}", BSUM[1])
					+ string.Format("{0,12:F0}", BSUM[3])
					+ string.Format("{0,12:F0}", BSUM[4])
					+ string.Format("{0,12:F0}", BSUM[2])
					+ string.Format("{0,12:F0}", vars.NO3NES[0])
					+ string.Format("{0,12:F0}", XMK)
					);

				// The overflow row prints BUEB column 0 and QUEB[0] on their own, which is the
				// part of the combined outflow row above that came from overflow.
				XMK = vars.BUEB[4, 0];
				writer.WriteLine("   davon  UEBERLAUF (KA)      "
					+ string.Format("{0,12:F0}", vars.QUEB[0])
					+ string.Format("{0,12:F0}", vars.BUEB[0, 0])
					+ string.Format("{0,12:F0}", vars.BUEB[1, 0])
					+ string.Format("{0,12:F0}", vars.BUEB[3, 0])
					+ string.Format("{0,12:F0}", vars.BUEB[4, 0])
					+ string.Format("{0,12:F0}", vars.BUEB[2, 0])
					+ string.Format("{0,12:F0}", 0)
					+ string.Format("{0,12:F0}", XMK)
					);
				writer.NextLine();
				writer.NextLine();

				writer.WriteLine(" TROCKENWETTERKONZENTRATIONEN");
				writer.WriteLine(LANGEINFACHLINIE);
				writer.NextLine();


				writer.WriteLine(LANGEINFACHLINIE);
				writer.WriteLine("                                                  BSB         CSB    PHOSPHOR       NH4-N       ORG-N       NO3-N        Nges");
				writer.WriteLine(LANGEINFACHLINIE);
				writer.WriteLine("                                                [mg/l]      [mg/l]      [mg/l]      [mg/l]      [mg/l]      [mg/l]      [mg/l]");
				writer.WriteLine(LANGEINFACHLINIE);
				writer.NextLine();

				// Zulauf Tagesmittel
				// Umrechnugsfaktor wegen Einheitenrechnung nach ATV-A-131 Gl. B 3.2-8 bzw. LATA
				double CSUMGE = vars.BDRY[2] / vars.QDRY * 1000.0;
				for (int i = 0; i < 4; i++)
				{
					if (i == 2)
						CZU[i] = (1.0 - vars.FBNH4N) * vars.BDRY[i] / vars.QDRY * 1000.0;
					else
						CZU[i] = vars.BDRY[i] / vars.QDRY * 1000.0;
				}
				CZU[4] = vars.FBNH4N * vars.BDRY[2] / vars.QDRY * 1000;

				// Concentration rows use a 41-character label and two decimals, so their columns
				// line up with the mg/l header above.
				writer.WriteLine(" ZULAUF - TAGESMITTEL                     "
					+ string.Format("{0,12:F2}", CZU[0])
					+ string.Format("{0,12:F2}", CZU[1])
					+ string.Format("{0,12:F2}", CZU[3])
					+ string.Format("{0,12:F2}", CZU[4])
					+ string.Format("{0,12:F2}", CZU[2])
					+ string.Format("{0,12:F2}", 0)
					+ string.Format("{0,12:F2}", CSUMGE)
					);

				// Ablauf Tagesmittel
				writer.WriteLine(" ABLAUF - TAGESMITTEL");
				for (int i = 0; i < 6; i++)
				{
					BSUM[i] = vars.BSUMAB[i, 0] + vars.BUEB[i, 0];
				}

				for (int i = 0; i < 6; i++)
				{
					CAB[i] = BSUM[i] / QAB * 1000.0;
				}
				double p = (BSUM[4] + BSUM[2] + vars.NO3NES[0]) / QAB * 1000;

				writer.WriteLine("          GESAMT (KA)                     "
					+ string.Format("{0,12:F2}", CAB[0])
					+ string.Format("{0,12:F2}", CAB[1])
					+ string.Format("{0,12:F2}", CAB[3])
					+ string.Format("{0,12:F2}", CAB[4])
					+ string.Format("{0,12:F2}", CAB[2])
					+ string.Format("{0,12:F2}", vars.NO3NES[0] / QAB * 1000)
					+ string.Format("{0,12:F2}", p)
					);

				writer.NextLine();


				// Überlaufkonzentrationen
				if (vars.QUEB[0] >= 0.001)
				{
					// Overflow concentrations divide only the overflow loads by the overflow flow.
					// Below 0.001 the whole row is left out, so the report shows no overflow line
					// for such days.
					p = vars.BUEB[4, 0] / vars.QUEB[0] * 1000.0;
					for (int i = 0; i < 6; i++)
					{
						CUE[i] = vars.BUEB[i, 0] / vars.QUEB[0] * 1000.0;
					}

					writer.WriteLine("   davon  UEBERLAUF (KA)      "
						+ string.Format("{0,12:F2}", CUE[0])
						+ string.Format("{0,12:F2}", CUE[1])
						+ string.Format("{0,12:F2}", CUE[3])
						+ string.Format("{0,12:F2}", CUE[4])
						+ string.Format("{0,12:F2}", CUE[2])
						+ string.Format("{0,12:F2}", 0)
						+ string.Format("{0,12:F2}", p)
						);

				}

				writer.WriteLine(" ZULAUF - TAGESSPITZE                     "
					+ string.Format("{0,12:F2}", vars.CZUMAX[0] * 1000.0)
					+ string.Format("{0,12:F2}", vars.CZUMAX[1] * 1000.0)
					+ string.Format("{0,12:F2}", vars.CZUMAX[3] * 1000.0)
					+ string.Format("{0,12:F2}", vars.CZUMAX[4] * 1000.0)
					+ string.Format("{0,12:F2}", vars.CZUMAX[2] * 1000.0)
					+ string.Format("{0,12:F2}", 0.0)
					+ string.Format("{0,12:F2}", vars.CZUMAX[5] * 1000.0)
					);


				writer.WriteLine(" ABLAUF - TAGESSPITZE                     "
					+ string.Format("{0,12:F2}", vars.CABMAX[0] * 1000.0)
					+ string.Format("{0,12:F2}", vars.CABMAX[1] * 1000.0)
					+ string.Format("{0,12:F2}", vars.CABMAX[3] * 1000.0)
					+ string.Format("{0,12:F2}", vars.CABMAX[4] * 1000.0)
					+ string.Format("{0,12:F2}", vars.CABMAX[2] * 1000.0)
					+ string.Format("{0,12:F2}", vars.CNOMAX * 1000.0)
					+ string.Format("{0,12:F2}", vars.CABMAX[5] * 1000.0)
					);
				// This note sits under the peak rows only; the mean outflow row above includes
				// overflow.
				writer.WriteLine("   (OHNE UEBERLAUF)");
				writer.NextLine();
				writer.NextLine();

				writer.WriteLine(" ERGEBNISSE EINES TROCKENTAGES (FORTSETZUNG)");
				writer.WriteLine(KURZDOPPELLINIE);

				// Same per-index repetition as in the CSV, but here the concentration line also
				// uses VSUBST[i], ANACHB[i] and HNACHB[i].
				for (int i = 0; i < vars.NSUBST; i++)
				{
					writer.WriteLine(" TROCKENSUBSTANZ-GEHALT IM BELEBUNGSBECKEN BZW. NACHKLAERBECKEN");
					writer.WriteLine(LANGEINFACHLINIE);
					writer.WriteLine("              BELEBUNGSBECKEN               I              NACHKLAERBECKEN");
					writer.WriteLine("       TSc       TSn       TSp     TSges    I       TSc       TSn       TSp     TSges");
					writer.WriteLine(LANGEINFACHLINIE);
					writer.WriteLine("       [kg]      [kg]      [kg]      [kg]   I       [kg]      [kg]      [kg]      [kg]");
					writer.WriteLine("   [kg/cbm]  [kg/cbm]  [kg/cbm]  [kg/cbm]   I   [kg/cbm]  [kg/cbm]  [kg/cbm]  [kg/cbm]");
					writer.WriteLine(LANGEINFACHLINIE);
					// Masses use 10-character fields with no decimals, and "   I " separates the
					// activated-sludge columns from the final-clarifier columns.
					writer.WriteLine($" {vars.TSCS,10:F0}" +
						$"{vars.TSNS,10:F0}" +
						$"{vars.TSPS,10:F0}" +
						$"{vars.TSCS + vars.TSNS + vars.TSPS,10:F0}   I " +
						$"{vars.XMC,10:F0}" +
						$"{vars.XMN,10:F0}" +
						$"{vars.XMP,10:F0}" +
						$"{vars.XMC + vars.XMN + vars.XMP,10:F0}");

					writer.WriteLine("                                            I");

					// Basin masses divided by VSUBST[i] and clarifier masses divided by ANACHB[i]
					// * HNACHB[i] give the kg/m³ line, shown with three decimals. For example, XMC
					// = 500 with a product of 250 prints 2.000.
					writer.WriteLine($" {vars.TSCS / vars.VSUBST[i],10:F3}" +
						$"{vars.TSNS / vars.VSUBST[i],10:F3}" +
						$"{vars.TSPS / vars.VSUBST[i],10:F3}" +
						$"{(vars.TSCS + vars.TSNS + vars.TSPS) / vars.VSUBST[i],10:F3}" +
						$"{vars.XMC / (vars.ANACHB[i] * vars.HNACHB[i]),10:F3}   I " +
						$"{vars.XMN / (vars.ANACHB[i] * vars.HNACHB[i]),10:F3}" +
						$"{vars.XMP / (vars.ANACHB[i] * vars.HNACHB[i]),10:F3}" +
						$"{(vars.XMC + vars.XMN + vars.XMP) / (vars.ANACHB[i] * vars.HNACHB[i]),10:F3}");

					writer.NextLine();
					writer.NextLine();
					writer.WriteLine(" SCHLAMMPRODUKTION IM BELEBUNGSBECKEN");
					writer.NextLine();
					writer.WriteLine(KURZEINFACHLINIE);
					writer.WriteLine("       USc       USn       USp     USges");
					writer.WriteLine(KURZEINFACHLINIE);
					writer.WriteLine("     [kg/d]    [kg/d]    [kg/d]    [kg/d]");
					writer.WriteLine(KURZEINFACHLINIE);

					writer.WriteLine($" {vars.USCS,10:F0}{vars.USNS,10:F0}{vars.USPS,10:F0}{vars.USCS + vars.USNS + vars.USPS,10:F0}");

					writer.NextLine();
					writer.NextLine();
					writer.NextLine();
					writer.WriteLine(" SCHLAMMALTER IM BELEBUNGSBECKEN");
					writer.NextLine();
					writer.WriteLine(KURZEINFACHLINIE);
					writer.WriteLine("        TC        TN");
					writer.WriteLine(KURZEINFACHLINIE);
					writer.WriteLine("        [d]       [d]");
					writer.WriteLine(KURZEINFACHLINIE);
					// Same rule as in the CSV: both sludge ages when MITNTB[i] is 1, otherwise
					// only TC, here rounded to whole days.
					if (vars.MITNTB[i] == 1)
					{
						writer.WriteLine($" {(vars.TSCS / vars.USCS),10:F0}{(vars.TSNS / vars.USNS),10:F0}");
					}
					else
					{
						writer.WriteLine($" {(vars.TSCS / vars.USCS),10:F0}");
					}

					writer.NextLine();
					writer.NextLine();
					writer.NextLine();
				}
			}
		}
		#endregion
	}
}
