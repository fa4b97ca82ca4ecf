/*
 * Turns one BauwerkDO into the matching KOSIM object: a combined-sewer structure, retention basin,
 * stormwater treatment or treatment plant, chosen from its DWA-A 166 type. CreateBauwerk stores
 * the new id in KosimId and writes the name, size, throttle and coordinates. It then lets the
 * GebietsHelper build the areas and appends a KosimHeRelation with the structure's predecessor and
 * successor references to the shared list. AgHelper and EelHelper read Bauwerk and KosimId from
 * this object, so CreateBauwerk must run before them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Export
{
  class BauwerkHelper
  {
    #region Fields

    private InventoryManager m_inventoryManager;
    /// <summary>
    /// Load-category export flag, also passed to the GebietsHelper in the constructor.
    /// </summary>
    private bool m_bExporBelKat;
    #endregion Fields

    #region Constants
    /// <summary>
    /// Fixed depth used for every basin; length and width are derived from the volume divided by
    /// this depth.
    /// </summary>
    public const double PAUSCHALTIEFE = 2.0;
    #endregion

    #region Properties
    public BauwerkDO Bauwerk { get; private set; }
    public string Bezeichnung 
    {
      get
      {
        return Bauwerk.Name;
      }
    }
    public GebietsHelper Gebietshelper { get; }
    /// <summary>
    /// Shared list owned by the caller; CreateBauwerk adds one entry per call.
    /// </summary>
    private List<KosimHeRelation> m_lstKosHERelation;
    public KosimTypBw kosimTypBw { get;private set; }
    /// <summary>
    /// Set by CreateBauwerk to the id of the created KOSIM object. It stays unchanged if the
    /// structure matches none of the four types.
    /// </summary>
    public int KosimId { get; set; }//id im kosim
    public ExtranSystem extransystem { get; private set; }
    #endregion Properties


    #region CTOR

    public BauwerkHelper(InventoryManager inventoryManager, BauwerkDO bw, List<KosimHeRelation> lstKosHERelation, ExtranSystem system, bool bExporBelKat)
    {
      Bauwerk = bw;
      m_inventoryManager = inventoryManager;
      Gebietshelper = new GebietsHelper(Bauwerk,bExporBelKat);
      m_lstKosHERelation = lstKosHERelation;
      m_bExporBelKat = bExporBelKat;
      extransystem = system;
    }
    #endregion CTOR


    /// <summary>
    /// Side of a square base that holds the structure volume at PAUSCHALTIEFE depth, rounded to 4
    /// decimals; negative volumes count as 0. Example: volume 100 gives sqrt(100 / 2) = 7.0711.
    /// </summary>
    public double LaengeBreite
    {
      get
      {
        return Math.Round(Math.Sqrt(Math.Max(Bauwerk.VolumenBauwerk, 0) / PAUSCHALTIEFE), 4);
      }
    }

    #region Methods
       
    public bool IsMwb
    {
      get
      {
        // Relies on enum order: every type whose value is at most
        // RueckhaltebeckenOhneAbflussregelung counts as a combined-sewer structure, and so does
        // MischwasserUebergabestelle.
        EMWBauwerkArtDWAA166 artbw = Bauwerk.ArtDWAA166;
        if ((artbw <= EMWBauwerkArtDWAA166.RueckhaltebeckenOhneAbflussregelung) || (artbw == EMWBauwerkArtDWAA166.MischwasserUebergabestelle))
        {
          return true;
        }
        return false;
      }
    }
    public bool IsRRB
    {
      get
      {//regenbecken
        EMWBauwerkArtDWAA166 artbw = Bauwerk.ArtDWAA166;
        if (artbw == EMWBauwerkArtDWAA166.Regenrueckhaltebecken1D ||
            artbw == EMWBauwerkArtDWAA166.Regenrueckhaltebecken2D)
        {
          return true;
        }
        return false;
      }
    }
    public bool IsRWB
    {
      get
      {
        if (Bauwerk.ArtDWAA166 == EMWBauwerkArtDWAA166.Filtration)
        {
          return true;
        }
        return false;
      }
    }
    public bool IsKA
    {
      get
      {
        if (Bauwerk.ArtDWAA166 == EMWBauwerkArtDWAA166.Klaerwerk)
        {
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Prefers explicit coordinates, but only when both X and Y are set. Otherwise it falls back to
    /// the geometry point, and if that is null too the coordinate cells are left untouched. X goes
    /// to GKKHoch and Y to GKKRechts. The offset position is set in every case.
    /// </summary>
    private void SetKoords(System.Data.DataRow row)
    {
      if (Bauwerk.XKoordinate != null && Bauwerk.YKoordinate != null)
      {
        row["GKKHoch"] = Bauwerk.XKoordinate.GetValueOrDefault();
        row["GKKRechts"] = Bauwerk.YKoordinate.GetValueOrDefault();
      }
      else
      {
        PointF? pos = Bauwerk.GetGeometry2Coords();
        if (pos != null)
        {
          row["GKKHoch"] = (double)pos.Value.X;
          row["GKKRechts"] = (double)pos.Value.Y;
        }
      }
      KoordinatenHelper.SetXYPosition(m_inventoryManager, row, KoordinatenHelper.EObjectOffset.Bauwerk);
    }

    /// <summary>
    /// Returns Keiner for every structure type.
    /// </summary>
    public TypUeberlaufRegenwasserbehandlungKind GetKosimRwbTyp()
    {
      EMWBauwerkArtDWAA166 artbw = Bauwerk.ArtDWAA166; 
      if (artbw == EMWBauwerkArtDWAA166.Filtration)
      {
        return TypUeberlaufRegenwasserbehandlungKind.Keiner;
      }
      return TypUeberlaufRegenwasserbehandlungKind.Keiner;
    }

    /// <summary>
    /// Maps the DWA type to the KOSIM combined-sewer type; types not listed end as
    /// VorfluterOderKlaeranlage.
    /// </summary>
    public MischwasserbauwerktypKind GetKosimMwBauwerkTyp()
    {
      switch(Bauwerk.ArtDWAA166)
      {
          case EMWBauwerkArtDWAA166.Pumpwerktyp3:
          case EMWBauwerkArtDWAA166.MischwasserUebergabestelle:
          return MischwasserbauwerktypKind.Pumpwerk;
        case EMWBauwerkArtDWAA166.Pumpwerktyp1:
           return MischwasserbauwerktypKind.VorfluterOderKlaeranlage;
        case EMWBauwerkArtDWAA166.Pumpwerktyp4:
          return MischwasserbauwerktypKind.MRE;
        case EMWBauwerkArtDWAA166.Pumpwerktyp5:
          return MischwasserbauwerktypKind.Pumpwerk;
        case EMWBauwerkArtDWAA166.Regenbecken1D:
          return MischwasserbauwerktypKind.RKB_1;
        case EMWBauwerkArtDWAA166.Regenbecken2D:
          return MischwasserbauwerktypKind.RKB_2;
        case EMWBauwerkArtDWAA166.BautenobereflaeClose:
        case EMWBauwerkArtDWAA166.Regenueberlauf:
        case EMWBauwerkArtDWAA166.RueckhaltebeckenOhneAbflussregelung:
          return MischwasserbauwerktypKind.Knoten;
        case EMWBauwerkArtDWAA166.Drossel:
          return MischwasserbauwerktypKind.Drossel;
        case EMWBauwerkArtDWAA166.Filtration:
          return MischwasserbauwerktypKind.Drossel;
        default:
          return MischwasserbauwerktypKind.VorfluterOderKlaeranlage; ;
      }      
    }

    /// <summary>
    /// extrErgDatei supplies the throttle value, looked up by structure name. The checks run in the
    /// order MWB, RRB, RWB, KA, and only the first match is created. If none matches, no row is
    /// created, KosimId and kosimTypBw keep their previous values, and the relation entry is still
    /// added.
    /// </summary>
    public void CreateBauwerk(ExtranErgebnisDatei extrErgDatei)
    {
      List<BauwerkVorgaengerNachfolgerDO> lstVorgaenger;
      if(IsMwb)
      {
        kosimTypBw = KosimTypBw.MWB;
        int idBw = Mischwasserbauwerk.Create(ref m_inventoryManager, DatenKind.Planung);
        KosimInventory.MischwasserbauwerkRow bwrow = Mischwasserbauwerk.Get(ref m_inventoryManager, idBw);
        KosimId = idBw;
        bwrow.Bezeichnung = Bauwerk.Name;
        bwrow.BeckenOffen = false; //Extran defaultwert
        bwrow.Tiefe = PAUSCHALTIEFE;
        // Length and width both get LaengeBreite, which gives a square base.
        bwrow.Laenge = bwrow.Breite = LaengeBreite;
        bwrow.Volumen = Math.Max(Bauwerk.VolumenBauwerk,0.0);
        bwrow.TypDrosselabfluss = (int)KosimMischwasserbauwerkTypDrosselabflussKind.Konstant; 
        bwrow.DrosselleistungKonstant = extrErgDatei.GetDrosselWert(Bauwerk.Name);
        bwrow.mischwasserbauwerktyp = (int)GetKosimMwBauwerkTyp();
        SetKoords(bwrow);
        // The GebietsHelper receives this helper with KosimId already set.
        Gebietshelper.CreateGebiet(m_inventoryManager, this);
      }
      else if (IsRRB)
      {
        kosimTypBw = KosimTypBw.RRB;
        int idBw = Regenrueckhaltebecken.Create(ref m_inventoryManager, DatenKind.Planung);
        KosimInventory.RegenrueckhaltebeckenRow bwrow = Regenrueckhaltebecken.Get(ref m_inventoryManager, idBw);
        KosimId = idBw;
        bwrow.Bezeichnung = Bauwerk.Name;
        bwrow.BeckenOffen = true; //default werte von extran
        bwrow.Tiefe = PAUSCHALTIEFE; // default
        bwrow.Laenge = bwrow.Breite = LaengeBreite;
        bwrow.Volumen = Math.Max(Bauwerk.VolumenBauwerk, 0.0);
        bwrow.QabDrosselArt1 = (int)KosimArtDrosselKind.Konstant; // default werte von extran
        bwrow.DrosselleistungKonstantDrossel1 = extrErgDatei.GetDrosselWert(Bauwerk.Name);
        bwrow.Boeschungsneigung = 0;
        SetKoords(bwrow);
        Gebietshelper.CreateGebiet(m_inventoryManager, this);
      }
      else if (IsRWB)
      {
        kosimTypBw = KosimTypBw.RWB;
        int idBw = Regenwasserbehandlung.Create(ref m_inventoryManager, DatenKind.Planung);
        KosimInventory.RegenwasserbehandlungRow bwrow = Regenwasserbehandlung.Get(ref m_inventoryManager, idBw);
        KosimId = idBw;
        bwrow.Bezeichnung = Bauwerk.Name;
        // Fixed filter values: pore volume 0.15 and filter body height 0.01; the retention height
        // uses PAUSCHALTIEFE.
        bwrow.Porenvolumen = 0.15;
        bwrow.HoeheFilterkoerper = 0.01;
        bwrow.HoeheRetRaum = PAUSCHALTIEFE;
        bwrow.Laenge = bwrow.Breite = LaengeBreite;
        bwrow.Volumen = Math.Max(Bauwerk.VolumenBauwerk, 0.0);
        bwrow.TypAblaufleistung = (int)KosimTypAblaufleistungKind.Konstant;
        bwrow.Ablaufleistung = extrErgDatei.GetDrosselWert(Bauwerk.Name);
        bwrow.Boeschungsneigung = 0;
        bwrow.TypUeberlauf = (int)GetKosimRwbTyp();
        SetKoords(bwrow);
        Gebietshelper.CreateGebiet(m_inventoryManager, this);
      }
      else if (IsKA)
      {
        kosimTypBw = KosimTypBw.RWB;
        int idBw = Klaeranlage.Create(ref m_inventoryManager, DatenKind.Planung);
        KosimInventory.KlaeranlageRow bwrow = Klaeranlage.Get(ref m_inventoryManager, idBw);
        KosimId = idBw;
        bwrow.Bezeichnung = Bauwerk.Name;
        SetKoords(bwrow);
        Gebietshelper.CreateGebiet(m_inventoryManager, this);
      }
      // Collects the predecessor and successor references of the structure, leaving out any entry
      // that names the structure itself.
      lstVorgaenger = ((BusinessEntity)Bauwerk).ListRefs.Where(s => s is BauwerkVorgaengerNachfolgerDO && (s as BauwerkVorgaengerNachfolgerDO).BauwerkVorgaengerNachfolger != Bauwerk.Name).Cast<BauwerkVorgaengerNachfolgerDO>().ToList();
      // Adds the references together with the KOSIM id, the type and this helper to the shared
      // relation list.
      m_lstKosHERelation.Add( new KosimHeRelation { VorgaengerNachfolger = lstVorgaenger, KosimID = this.KosimId, KosimTyp = this.kosimTypBw,BwH=this});
    }
    #endregion Methods

  }
}
