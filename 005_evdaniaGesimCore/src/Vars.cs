/*
 * Holds the whole mutable state of a simulation as public fields. Routines such as VKB.Calc and
 * GanglAusgabe read and overwrite these fields directly, so values carry over from one call to the
 * next, and the order of the calls decides what each routine sees. Array lengths come from the
 * constants at the end of the class. Many per-unit arrays have a single slot, which is reached
 * with index 0.
 */
using System;
using System.Security.Permissions;

namespace evdania.Gesim.Core
{
  public class Vars
  {
    /// <summary>
    /// Passed to CSVWriterEx as the file name when GanglAusgabe is built.
    /// </summary>
    public string NameAusgabedateiGanglinien;
    public Ganglinien.GanglAusgabe AusgabedateiGanglinien;
    /// <summary>
    /// When false, GanglAusgabe opens no file and writes no header.
    /// </summary>
    public bool AusgabeGanglinien;
  
    #region Alternative objects for C++ structs
    // VARS
    public char FF;
    public string ZEILE;

    public bool EXISTS;
    public bool MIKRO;
    public bool MIKRO5;
    public bool MIKRO6;
    public string OUTGLS;
    public string INPLFD;
    public string INPGDT;
    public string USER;
    public string PROJ;
    
    /// <summary>
    /// Begin and Ende are written in dd.MM.yyyy HH:mm:ss form to the ZEITRAUM header row.
    /// </summary>
    public DateTime Begin;
    public DateTime Ende;

    public int IDTIN;
    public int IDT;
    /// <summary>
    /// GanglAusgabe multiplies this by 60 for the DeltaT_sek header column.
    /// </summary>
    public double DELT;
    public int NDRY;
    public int IDMAX;
    public int IZITER;
    /// <summary>
    /// Time factor in VKB: it weights the incoming load in the mixing step and turns overflow flow
    /// and loads into the amounts added to QUEB and BUEB.
    /// </summary>
    public double DT;
    public int IZITE2;
    public double ANTEIL;
    public double FAKTOR4GPROS; // die tage/woche die einzustellen sind ->Faktor4Gewaesser
    public int[] IDTANF = new int[6];
    public int[] IDTEND = new int[6];
    public int[] IDAT = new int[6];
    public int[] TKAPAR = new int[7];
    public int JKAOUT;
    public int JGEOUT;
    public int TKAOUT;
    public int ISEITE;
    /// <summary>
    /// The defaults stay in the output header unless they are set, giving an element named n. def.
    /// with ID 9999 and column names that begin with n. def.
    /// </summary>
    public string KaName = "n. def.";
    public int KaId = 9999;
    public int NYEAR;
    public bool KOSOK1 = true;
    // Generiert nur Warnungen
    public bool IN8888;
    public bool IN9999;

    // VARSG
    public double[,] DRYMAT = new double[5, MAX1440];
    public double[] BDRY = new double[MAX4];
    public double[] BDRYO = new double[MAX6]; 
    /// <summary>
    /// Six loads that VKB first reduces by the removal factors and then resets to concentration
    /// times Q, so their values after each call depend on the storage state.
    /// </summary>
    public double[] B = new double[MAX6];
    public double QDRY;
    public double QDRYO;
    public double FBNH4N;
    public double FBTS;
    /// <summary>
    /// Per-substance totals with two columns; VKB adds overflow amounts only to column 0.
    /// </summary>
    public double[,] BUEB = new double[MAX6, 2];
    public double[] BNEXT = new double[MAX4];
    public double[] BALT = new double[MAX6];
    /// <summary>
    /// Overflow loads of the current step; VKB sets them to zero for every unit before checking for
    /// overflow.
    /// </summary>
    public double[] BUE = new double[MAX6];
    /// <summary>
    /// Overflow flow totals; VKB adds QUE times DT to element 0.
    /// </summary>
    public double[] QUEB = new double[2];
    public double NO3NE;
    public double NE;
    public double ORGNE;
    /// <summary>
    /// Overflow flow of the current step, set to zero by VKB and then set to the excess above
    /// QVORKB*1440 when there is one.
    /// </summary>
    public double QUE;
    public double CNOMAX;
    public double[] CZUMAX = new double[MAX6];
    public double[] CABMAX = new double[MAX6];
    public double[,] BSUMZU = new double[MAX6, 2];
    public double[] QSUMZU = new double[2];
    public double[,] BSUMAB = new double[MAX6, 2];
    public double[] QSUMAB = new double[2];
    public double[,,] BTSUAB = new double[8, 31, 12];
    public double[] NO3NES = new double[2];
    public double USCS;
    public double USNS;
    public double USPS;
    public double TSCS;
    public double TSNS;
    public double TSPS;
    public double XMC;
    public double XMN;
    public double XMP;
    /// <summary>
    /// Current flow; VKB lowers it to the unit capacity QVORKB*1440 when the flow is higher, so
    /// later routines see the capped value.
    /// </summary>
    public double Q;
    public double QNEXT;
    public double QALT;
    public double[] SUEGEB = new double[MAX4];
    public double[,] TSCSUM = new double[1, 2];
    public double[,] TSNSUM = new double[1, 2];
    public double[,] TSPSUM = new double[1, 2];
    public double[,] USCSUM = new double[1, 2];
    public double[,] USNSUM = new double[1, 2];
    public double[,] USPSUM = new double[1, 2];
    public double[,] TSGSUM = new double[1, 2];
    public double[,] USGSUM = new double[1, 2];
    public double[] ISUMTS = new double[2];
    public double[] TSCSU = new double[1];
    public double[] TSNSU = new double[1];
    public double[] TSPSU = new double[1];
    public double[] USCSU = new double[1];
    public double[] USNSU = new double[1];
    public double[] USPSU = new double[1];
    public double[] TSGSU = new double[1];
    public double[] USGSU = new double[1];
    public double[] QRSBB = new double[1];
    public double[] TSP = new double[1];
    public double[] USP = new double[1];
    public double[] TC = new double[1];
    public double[] TSC = new double[1];
    public double[] USC = new double[1];
    public double[] TN = new double[1];
    public double[] TSN = new double[1];
    public double[] USN = new double[1];
    public double[] NUS = new double[1];
    public double[] TSR = new double[1];
    public double[] TBB = new double[1];
    public double[] TSBB = new double[1];
    public double[] XC = new double[1];
    public double[] FAKTSC = new double[1];
    public double[] FAKTSN = new double[1];
    public double[] FAKTSP = new double[1];
    public double[] TSCNK = new double[1];
    public double[] TSNNK = new double[1];
    public double[] TSPNK = new double[1];
    public double[] TSCAB = new double[1];
    public double[] TSNAB = new double[1];
    public double[] TSPAB = new double[1];
    public double[] AVORKB = new double[1];
    public double[] HVORKB = new double[1];
    /// <summary>
    /// Unit capacity, multiplied by 1440 in VKB before it is compared with Q.
    /// </summary>
    public double[] QVORKB = new double[1];
    /// <summary>
    /// Stored volume of each unit; it is the weight of the old concentration in the VKB mixing step
    /// and the numerator of qvkrel.
    /// </summary>
    public double[] VVORKB = new double[1];
    /// <summary>
    /// Indexed as [substance, unit]; VKB overwrites it on each call, so the concentrations carry
    /// over from one step to the next.
    /// </summary>
    public double[,] CVORKB = new double[MAX6, 1];
    public int[] MITDNB = new int[1];
    public double[] VOLFAK = new double[1];
    public double[] FQUEBW = new double[1];
    public double[] FBUEBW = new double[1];
    public double[] ASUBST = new double[1];
    public double[] HSUBST = new double[1];
    public double[] VSUBST = new double[1];
    public double[] FEEDR1 = new double[1];
    public double[] TEMP = new double[1];
    public int[] JTEMP = new int[1];
    public double[,] TEMPM = new double[12, 1];
    public double[] ARHF1 = new double[1];
    public double[] AHELP = new double[1];
    public double[] FC = new double[1];
    public double[] ETAC = new double[1];
    public double[] FETAC = new double[1];
    public double[] VCSBE = new double[1];
    public double[] OVC = new double[1];
    public int[] MITNTB = new int[1];
    public double[] NOX = new double[1];
    public double[] HKS = new double[1];
    public double[] FN = new double[1];
    public double[] ARHF2 = new double[1];
    public double[] STERBR = new double[1];
    public double[] MYMAXN = new double[1];
    public double[] ORGNEC = new double[1];
    public int[] MITPFB = new int[1];
    public double[] FLUPF = new double[1];
    public double[] BETAPF = new double[1];
    public double[] HKP = new double[1];
    public int[] ARTPFB = new int[1];
    public double[,] X = new double[MAX4 + MAX6, 1];
    public double FAKUE2;
    public double[] ANACHB = new double[1];
    public double[] HNACHB = new double[1];
    public double[] DAI = new double[1];
    public double[] ISV = new double[1];
    public double[] DHNKB = new double[1];
    /// <summary>
    /// VKB loops i from 0 to NVORKB-1 and uses i to index VVORKB, QVORKB and CVORKB, each of which
    /// holds one unit.
    /// </summary>
    public int NVORKB;
    public int NSUBST;
    public int NNACHB;
    public int NFILTR;
    public int NTROPF;
    public double[] FFILTS = new double[1];
    public double[] FFILTP = new double[1];
    public double[] FFILTN = new double[1];
    public double[] ATROPF = new double[1];
    public double[] HTROPF = new double[1];
    public double[] ARTK = new double[1];
    public double[] TSABTK = new double[1];
    public double[] DENITK = new double[1];
    public double[] VTROPF = new double[1];
    public double QTMIN1;
    public int[] UEBGEB = new int[MAX4];

    // Const
    public const double DAMNSMALLQ = 0.000001;
    public const int MAXVB1 = 1;
    public const int MAXNB1 = 1;
    public const int MAXFI1 = 1;
    public const int MAXBB1 = 1;
    public const int MAXTK1 = 1;
    /// <summary>
    /// These constants appear in the field initializers above, so a change in their value resizes
    /// every array built from them.
    /// </summary>
    public const int MAX4 = 4;
    public const int MAX6 = 6;
    public const int NMAX4 = 10;
    /// <summary>
    /// Sets the column count of DRYMAT.
    /// </summary>
    public const int MAX1440 = 1440;
    public const int ISCR = 7;
    #endregion

    /// <summary>
    /// The body is empty, so a call to Init changes no state; every field keeps the value from its
    /// initializer.
    /// </summary>
    public void Init()
    {
    }
  }
}
