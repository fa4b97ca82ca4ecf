/*
 * Writes the results held in a Vars object into two files in the given directory: a fixed-layout
 * text report named by vars.OUTGLS, and a CSV file with the same name but a .csv extension. Write
 * produces the text report first and the CSV second. Each method opens and disposes its own
 * writer, and the two share nothing except the Vars values they read. The report's structure is
 * chosen by counts and flags: NVORKB, NNACHB, NFILTR and NTROPF are compared against 1, and the
 * first elements of MITDNB, MITNTB, MITPFB, ARTPFB and JTEMP are compared against fixed codes.
 */
using System;
using Evdania.IO;
using System.IO;
using System.Text;

namespace evdania.Gesim.Core
{
	/// <summary>
	/// KaOut1 writes one table for the results of one calculus
	/// </summary>
	internal class KaOut1
	{
		/// <summary>
		/// Writes understandable results in formatted file and csv files.
		/// </summary>
		/// <param name="vars">the collection of results</param>
		/// <param name="directory">the directory path</param>
		public static void Write(Vars vars, string directory)
		{
			// Neither call is wrapped in a try block, so an exception while writing the text
			// report propagates and the CSV is never written.
			WriteFormatierteAusgabe(vars, directory);
			WriteCSV(vars, directory);
		}

		/// <summary>
		/// Writes the results in a CSV File.
		/// </summary>
		/// <param name="vars">the collection of results</param>
		/// <param name="directory">the directory path</param>
		public static void WriteCSV(Vars vars, String directory)
		{
			// Path.ChangeExtension swaps the report name's extension, so "RESULT.TXT" becomes
			// "RESULT.csv"; a name without an extension just gets ".csv" appended. The using block
			// disposes the writer even if a write throws.
			using (CSVWriterEx csv = new CSVWriterEx(Path.Combine(directory, Path.ChangeExtension(vars.OUTGLS, "csv")), false, Encoding.UTF8))
			{
				// Write the version.
				csv.WriteLine("EVDANIA GESIM 7.6");

				//Allgemein
				csv.Write("ALLGEMEINES");
				csv.NextLine();
				csv.Write("Hochfahren 1. Teil, Hochfahren 2. Teil ");
				csv.NextLine();
				// The values are written in the same order as the two names on the header line:
				// IZITER first, then IZITE2.
				csv.Write(vars.IZITER);
				csv.Write(vars.IZITE2);
				csv.NextLine();
			}

		}
		/// <summary>
		/// WriteFormatierteAusgabe collects the data from vars and writes them in a text
		/// file. The name of this file is OUTGLS. 
		/// </summary>
		/// <param name="vars">Object containing all processes values</param>
		/// <param name="directory">The directory, where the output file is located.</param>
		public static void WriteFormatierteAusgabe(Vars vars, String directory)
		{
			// If OUTGLS is an absolute path, Path.Combine returns it unchanged, so the report is
			// written there rather than under the given directory.
			String path = Path.Combine(directory, vars.OUTGLS);

			// Removing an existing file first means the new report is never mixed with content
			// left from an earlier run at the same path.
			if (File.Exists(path))
			{
				File.Delete(path);
			}

			// The using block disposes the writer when the method ends, including when an
			// exception is thrown partway through the report.
			using (FortranWriter output = new FortranWriter(path))
			{
				// Write the version.
				output.WriteLine("EVDANIA GESIM 7.6");
				// NTROPF of 1 or more gets the two-stage heading. Any other value gets the generic
				// heading with its underline. In both cases the flow line below follows.
				if (vars.NTROPF >= 1)
				{
					output.WriteLine(" ZWEISTUFIGE KLAERANLAGE: 1.STUFE BELEBUNGSBECKEN UND 2. STUFE TROPFKOERPER'");
				}
				else
				{
					output.WriteLine(" AUFBAU DER KLAERANLAGE");
					output.WriteLine(" ======================");
				}
				// The flow line is chosen from sixteen fixed strings by four independent tests:
				// NVORKB >= 1, MITDNB[0] == 2, NNACHB >= 1 and NFILTR >= 1. For example, NVORKB =
				// 0, MITDNB[0] = 1, NNACHB = 1 and NFILTR = 0 lead to the string written in the
				// innermost else branch under NNACHB in the last block. MITDNB[0] == 2 adds a
				// separate stage to the chain, while MITDNB[0] == 1 shows up only as a listed
				// feature further down.
				if (vars.NVORKB >= 1)
				{
					if (vars.MITDNB[0] == 2)
					{
						if (vars.NNACHB >= 1)
						{
							if (vars.NFILTR >= 1)
							{
								output.WriteLine(" KANALNETZ ------> VORKLAERBECKEN --> DENITRIFIKATIONSBECKEN --> BELEBUNGSBECKEN --> NACHKLAERBECKEN --> FILTER ------> VORFLUTER");
							}
							else
							{
								output.WriteLine(" KANALNETZ ------> VORKLAERBECKEN --> DENITRIFIKATIONSBECKEN --> BELEBUNGSBECKEN --> NACHKLAERBECKEN ------> VORFLUTER");
							}
						}
						else
						{
							if (vars.NFILTR >= 1)
							{
								output.WriteLine(" KANALNETZ ------> VORKLAERBECKEN --> DENITRIFIKATIONSBECKEN --> BELEBUNGSBECKEN --> FILTER ------> VORFLUTER");
							}
							else
							{
								output.WriteLine(" KANALNETZ ------> VORKLAERBECKEN --> DENITRIFIKATIONSBECKEN --> BELEBUNGSBECKEN ------> VORFLUTER");
							}
						}
					}
					else
					{
						if (vars.NNACHB >= 1)
						{
							if (vars.NFILTR >= 1)
							{
								output.WriteLine(" KANALNETZ ------> VORKLAERBECKEN --> BELEBUNGSBECKEN--> NACHKLAERBECKEN --> FILTER ------> VORFLUTER");
							}
							else
							{
								output.WriteLine(" KANALNETZ ------> VORKLAERBECKEN --> BELEBUNGSBECKEN --> NACHKLAERBECKEN ------> VORFLUTER");
							}
						}
						else
						{
							if (vars.NFILTR >= 1)
							{
								output.WriteLine(" KANALNETZ ------> VORKLAERBECKEN --> BELEBUNGSBECKEN --> FILTER ------> VORFLUTER");
							}
							else
							{
								output.WriteLine(" KANALNETZ ------> VORKLAERBECKEN --> BELEBUNGSBECKEN ------> VORFLUTER");
							}
						}
					}
				}
				else
				{
					if (vars.MITDNB[0] == 2)
					{
						if (vars.NNACHB >= 1)
						{
							if (vars.NFILTR >= 1)
							{
								output.WriteLine(" KANALNETZ ------> DENITRIFIKATIONSBECKEN --> BELEBUNGSBECKEN --> NACHKLAERBECKEN --> FILTER ------> VORFLUTER");
							}
							else
							{
								output.WriteLine(" KANALNETZ ------> DENITRIFIKATIONSBECKEN --> BELEBUNGSBECKEN --> NACHKLAERBECKEN ------> VORFLUTER");
							}
						}
						else
						{
							if (vars.NFILTR >= 1)
							{
								output.WriteLine(" KANALNETZ ------> DENITRIFIKATIONSBECKEN --> BELEBUNGSBECKEN --> FILTER ------> VORFLUTER");
							}
							else
							{
								output.WriteLine(" KANALNETZ ------> DENITRIFIKATIONSBECKEN --> BELEBUNGSBECKEN ------> VORFLUTER");
							}
						}
					}
					else
					{
						if (vars.NNACHB >= 1)
						{
							if (vars.NFILTR >= 1)
							{
								output.WriteLine(" KANALNETZ ------> BELEBUNGSBECKEN --> NACHKLAERBECKEN --> FILTER ------> VORFLUTER");
							}
							else
							{
								output.WriteLine(" KANALNETZ ------> BELEBUNGSBECKEN --> NACHKLAERBECKEN ------> VORFLUTER");
							}
						}
						else
						{
							if (vars.NFILTR >= 1)
							{
								output.WriteLine(" KANALNETZ ------> BELEBUNGSBECKEN --> FILTER ------> VORFLUTER");
							}
							else
							{
								output.WriteLine(" KANALNETZ ------> BELEBUNGSBECKEN ------> VORFLUTER");
							}
						}
					}
					// This blank line and the feature list that follows sit inside the branch for
					// NVORKB below 1, so they are written only when that count is zero or
					// negative.
					output.NextLine();
					// The feature list opens only when nitrification or phosphorus flags equal 1.
					// MITDNB[0] == 1 on its own does not produce the list header.
					if (vars.MITNTB[0] == 1 || vars.MITPFB[0] == 1)
					{
						output.WriteLine(" DABEI BELEBUNGSBECKEN MIT:");
						output.NextLine();
						if (vars.MITNTB[0] == 1)
							output.WriteLine(" - NITRIFIKATION");
						if (vars.MITDNB[0] == 1)
							output.WriteLine(" - SIMULTANER DENITRIFIKATION");
						if (vars.MITPFB[0] == 1)
						{
							// ARTPFB[0] selects the wording: 0 and 1 each have their own line, and
							// any other value, negative ones included, falls through to the last
							// variant.
							if (vars.ARTPFB[0] == 0)
								output.WriteLine(" - SIMULTANER PHOSPHORELIMINATION");
							else
							{
								if (vars.ARTPFB[0] == 1)
									output.WriteLine(" - VORGESCH.  PHOSPHORELIMINATION");
								else
									output.WriteLine(" - NACHGESCH. PHOSPHORELIMINATION");
							}
						}
						output.NextLine();
					}
				}

				// Starts the dimensions table. Each row below is a label padded to a fixed width,
				// followed by three numbers in the order area, height and volume.
				output.WriteLine("------------------------------------------------------------------------------------------");
				output.WriteLine("                                   OBERFLAECHE               HOEHE           VOLUMEN");
				output.WriteLine("------------------------------------------------------------------------------------------");
				output.WriteLine("                                      [qm]                    [m]             [cbm]");
				output.WriteLine("------------------------------------------------------------------------------------------");

				// The first-stage row appears only when NVORKB is at least 1. The aeration row
				// that follows is always written.
				if (vars.NVORKB >= 1)
				{
					output.Write(" VORKLAERBECKEN                ");
					output.F(15, 3, vars.AVORKB[0]);
					output.X(5);
					output.F(15, 3, vars.HVORKB[0]);
					output.X(5);
					output.F(15, 3, vars.VVORKB[0]);
					output.NextLine();
				}
				output.Write(" BELEBUNGSBECKEN gesamt        ");
				output.F(15, 3, vars.ASUBST[0]);
				output.X(5);
				output.F(15, 3, vars.HSUBST[0]);
				output.X(5);
				output.F(15, 3, vars.VSUBST[0]);
				output.NextLine();
				output.Write("   davon: DENI-ANTEIL                                                ");
				// This share is derived as VOLFAK[0] times VSUBST[0]; for example, 0.3 and 1200
				// give 360.
				output.F(15, 3, (vars.VOLFAK[0] * vars.VSUBST[0]));
				output.NextLine();
				if (vars.NNACHB >= 1)
				{
					output.Write(" NACHKLAERBECKEN               ");
					output.F(15, 3, vars.ANACHB[0]);
					output.X(5);
					output.F(15, 3, vars.HNACHB[0]);
					output.X(5);
					// The volume is computed from area times height instead of a stored volume
					// field; for example, 500 and 3.5 give 1750.
					output.F(15, 3, vars.ANACHB[0] * vars.HNACHB[0]);
					output.NextLine();
				}
				if (vars.NTROPF >= 1)
				{
					output.Write(" TROPFKOERPER                  ");
					output.F(15, 3, vars.ATROPF[0]);
					output.X(5);
					output.F(15, 3, vars.HTROPF[0]);
					output.X(5);
					// As with the row above, the volume comes from ATROPF[0] times HTROPF[0]; for
					// example, 200 and 4 give 800.
					output.F(15, 3, vars.ATROPF[0] * vars.HTROPF[0]);
					output.NextLine();
				}

				output.NextLine();
				output.WriteLine(" ALLGEMEINE INFORMATIONEN ZUM RECHENLAUF");
				output.WriteLine(" =======================================");
				output.WriteLine(" NAME DER ZULAUFDATEI (LFD. AUSGABE VON KOSIM) : " + vars.INPLFD);
				// String.Format with {0} uses the current culture, so the decimal separator in
				// these lines depends on the machine's culture settings.
				output.WriteLine(" ZEITINTERVALL DER ZULAUFDATEN                 : " + String.Format("{0}     min", vars.IDTIN));
				output.WriteLine(" ZEITINTERVALL DER KLAERANLAGEN-SIMULATION     : " + String.Format("{0}     min", vars.IDT));
				// The three array elements are joined with dots and no padding, so 5, 3 and 7 are
				// printed as "5.3.7".
				output.WriteLine(" SIMULATIONSANFANG                             : " + String.Format("{0}.{1}.{2}", vars.IDTANF[0], vars.IDTANF[1], vars.IDTANF[2]));
				output.WriteLine(" SIMULATIONSENDE                               : " + String.Format("{0}.{1}.{2}", vars.IDTEND[0], vars.IDTEND[1], vars.IDTEND[2]));

				output.WriteLine(" MAXIMALE SIMULATIONSDAUER ZUM 'HOCHFAHREN'    : " + String.Format("{0}     Tage", vars.IDMAX));
				output.WriteLine(" TATSAECHLICH BENOETIGTE ZEIT ZUM 'HOCHFAHREN' :");
				output.WriteLine("      1. TEIL - MIT KONSTANTEM ZULAUF          : " + String.Format("{0}", vars.IZITER));
				output.WriteLine("      2. TEIL - MIT TAGESGANG                  : " + String.Format("{0}", vars.IZITE2));
				output.NextLine();
				// ANTEIL is printed as a percentage; for example, 0.25 becomes 25.
				output.WriteLine(" BERECHNUNGSANTEIL AM ZULAUF                   : " + String.Format("{0}    %", vars.ANTEIL * 100));
				output.NextLine();
				output.NextLine();
				output.WriteLine(" KLAERANLAGENPARAMETER");
				output.WriteLine(" =====================");
				output.NextLine();
				output.NextLine();
				output.NextLine();

				output.WriteLine(" ZULAUF");
				output.WriteLine(" ------");
				output.WriteLine(" FESTSTOFFGEHALT IM ZULAUF (IN PROZ. VOM BSB)  : " + String.Format("{0}     %", vars.FBTS * 100));
				output.WriteLine(" AUFTEILUNG DES STICKSTOFF-ZULAUFES            : " + String.Format("{0}     % NH4-N", vars.FBNH4N * 100));
				// The second share is 100 minus the first share truncated to an integer. FBNH4N =
				// 0.755 prints 75.5 on the line above and 25 here.
				output.WriteLine("                                                 " + String.Format("{0}     % ORG-N", (100 - ((int)(vars.FBNH4N * 100)))));
				output.NextLine();

				output.WriteLine(" BELEBUNGSBECKEN");
				output.WriteLine(" ---------------");
				// Both branches print FEEDR1[0] and TEMP[0]. Only a count of 1 or more adds the
				// QVORKB[0] line in front of them.
				if (vars.NVORKB >= 1)
				{
					output.WriteLine(" MAXIMALER ZULAUF ZUM BELEBUNGSBECKEN          : " + String.Format("{0} cbm/min", vars.QVORKB[0]));
					output.WriteLine(" RUECKLAUFSCHLAMMVERHAELTNIS (FAKTOR V. ZULAUF): " + String.Format("{0}", vars.FEEDR1[0]));
					output.WriteLine(" DURCHSCHNITTLICHE TEMPERATUR IN DEN B.BECKEN  : " + String.Format("{0} °C", vars.TEMP[0]));
				}
				else
				{
					output.WriteLine(" RUECKLAUFSCHLAMMVERHAELTNIS (FAKTOR V. ZULAUF): " + String.Format("{0}", vars.FEEDR1[0]));
					output.WriteLine(" DURCHSCHNITTLICHE TEMPERATUR IN DEN B.BECKEN  : " + String.Format("{0} °C", vars.TEMP[0]));
				}
				output.NextLine();
				// MITNTB[0] == 1 changes only the label wording. The same TBB[0] and TSBB[0]
				// values are printed in both cases.
				if (vars.MITNTB[0] == 1)
				{
					output.WriteLine(" SCHLAMMALTER                                  : " + String.Format("{0} Tage", vars.TBB[0]));
					output.WriteLine(" SCHLAMMGEHALT IM B.BECKEN (ANFANGSWERT)");
					output.WriteLine(" (NUR HETEROTROPHE BAKTERIEN)                  : " + String.Format("{0} kg/cbm", vars.TSBB[0]));
				}
				else
				{
					output.WriteLine(" SCHLAMMALTER (ANFANGSWERT)                    : " + String.Format("{0} Tage", vars.TBB[0]));
					output.WriteLine(" DURCHSCHNITTL. SCHLAMMGEHALT IM B.BECKEN ");
					output.WriteLine(" (NUR HETEROTROPHE BAKTERIEN)                  : " + String.Format("{0} kg/cbm", vars.TSBB[0]));
				}
				output.NextLine();
				if (vars.JTEMP[0] == 1)
				{
					output.WriteLine(" TEMPERATUR - JAHRESGANG                       : ");
					output.WriteLine("                   JAN   FEB   MAR   APR   MAI   JUN   JUL   AUG   SEP   OKT   NOV   DEZ");
					// The twelve monthly values come from TEMPM[0, 0] through TEMPM[11, 0], one
					// per month column. With F3, every value has at least five characters, for
					// example 8 becomes "8.000", so the width of 4 never adds padding.
					output.WriteLine("                   " + String.Format("{0,4:F3} {1,4:F3} {2,4:F3} {3,4:F3} {4,4:F3} {5,4:F3} {6,4:F3} {7,4:F3} {8,4:F3} {9,4:F3} {10,4:F3} {11,4:F3}  °{12}",
						vars.TEMPM[0, 0],
						vars.TEMPM[1, 0],
						vars.TEMPM[2, 0],
						vars.TEMPM[3, 0],
						vars.TEMPM[4, 0],
						vars.TEMPM[5, 0],
						vars.TEMPM[6, 0],
						vars.TEMPM[7, 0],
						vars.TEMPM[8, 0],
						vars.TEMPM[9, 0],
						vars.TEMPM[10, 0],
						vars.TEMPM[11, 0], "C"));
				}
				output.NextLine();
				output.WriteLine(" PROZESSWASSERZUGABE : ");
				// FQUEBW[0] and FBUEBW[0] are fractions scaled to percent; for example, 0.05
				// prints as 5.
				output.WriteLine(" PROZENTUALE ERHOEHUNG DER WASSERMENGE         : " + String.Format("{0}     %", (100 * vars.FQUEBW[0])));
				output.WriteLine(" PROZENTUALE ERHOEHUNG DER FRACHTEN            : " + String.Format("{0}     %", (100 * vars.FBUEBW[0])));
				output.WriteLine(" KINETISCHE PARAMETER : ");
				output.WriteLine(" ARRHENIUSKONSTANTE HETEROTROPHE               : " + String.Format("{0}", (vars.ARHF1[0])));
				// The four parameters for the second organism group are printed only when
				// MITNTB[0] equals 1.
				if (vars.MITNTB[0] == 1)
				{
					output.WriteLine(" ARRHENIUSKONSTANTE AUTOTROPHE                 : " + String.Format("{0}", (vars.ARHF2[0])));
					output.WriteLine(" STERBERATE                                    : " + String.Format("{0}", (vars.STERBR[0])));
					output.WriteLine(" WACHSTUMSRATE AUTOTROPHE                      : " + String.Format("{0}", (vars.MYMAXN[0])));
					output.WriteLine(" HALBWERTKONSTANTE                             : " + String.Format("{0}", (vars.HKS[0])));
				}
				output.NextLine();
				output.WriteLine(" ABLAUFWERTE : ");
				// The ratio is printed as "1:" followed by VCSBE[0], so 2.5 appears as "1:2.5".
				output.WriteLine(" VERHAELTNIS BSB:CSB BEI TROCKENWETTER         : " + String.Format("1:{0}", (vars.VCSBE[0])));
				if (vars.MITNTB[0] == 1)
				{
					output.WriteLine(" ABLAUFKONZENTRATION ORG-N                     : " + String.Format("{0} mg/l", vars.ORGNEC[0]));
				}
				output.NextLine();
				if (vars.MITPFB[0] == 1)
				{
					output.WriteLine(" PHOSPHORELIMINATION : ");
					output.WriteLine(" FAKTOR FUER DIE BIOLOGISCHE P-ELIMINATION     : " + String.Format("{0}", vars.FLUPF[0]));
					output.WriteLine(" MOL-VERHAELTNIS DES FAELLMITTELS              : " + String.Format("{0}", vars.BETAPF[0]));
					// This line reads the same HKS[0] field that is printed in the kinetic
					// parameter block when MITNTB[0] equals 1.
					output.WriteLine(" HALBWERTKONSTANTE                             : " + String.Format("{0} mg/l", vars.HKS[0]));
				}
				output.NextLine();

				// Each plant-part section from here on is written only when its count is at least
				// 1. The blank line after each section is written either way, so absent sections
				// still leave an empty line.
				if (vars.NNACHB >= 1)
				{
					output.WriteLine(" NACHKLAERBECKEN");
					output.WriteLine(" ---------------");
					output.WriteLine(" MAXIMALE SINKGESCHWINDIGKEIT                  : " + String.Format("{0} m/min", vars.DAI[0]));
					output.WriteLine(" SCHLAMMINDEX                                  : " + String.Format("{0} ml/g", vars.ISV[0]));
				}
				output.NextLine();
				if (vars.NFILTR >= 1)
				{
					output.WriteLine(" FILTER");
					output.WriteLine(" ------");
					output.WriteLine(" PROZENTUALE TS-REDUZIERUNG                    : " + String.Format("{0}     %", (100 * vars.FFILTS[0])));
					output.WriteLine(" PROZENTUALE PHOSPHOR-REDUZIERUNG              : " + String.Format("{0}     %", (100 * vars.FFILTP[0])));
					output.WriteLine(" PROZENTUALE NH4-N-REDUZIERUNG                 : " + String.Format("{0}     %", (100 * vars.FFILTN[0])));
				}
				output.NextLine();
				if (vars.NTROPF >= 1)
				{
					output.WriteLine(" TROPFKOERPER");
					output.WriteLine(" ------------");
					output.WriteLine(" SPEZIFISCHE BEWUCHSFLAECHE                    : " + String.Format("{0} qm/cbm", vars.ARTK[0]));
					output.WriteLine(" REST-TS-GEHALT IM TROPFKOERPERABLAUF          : " + String.Format("{0} mg/l", vars.TSABTK[0]));
					output.WriteLine(" FAKTOR FUER DIE NO3-ELIMINATION DURCH DENI.   : " + String.Format("{0}", vars.DENITK[0]));
				}
				// Three closing blank lines end the report before the writer is disposed.
				output.NextLine();
				output.NextLine();
				output.NextLine();
			}
		}
	}
}
