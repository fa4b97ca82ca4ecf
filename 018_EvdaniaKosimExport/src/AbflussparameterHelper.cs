/*
 * Writes runoff parameter sets into the KOSIM inventory held by the InventoryManager and returns
 * their ids for use by area rows. The AbflussParameterDO constructor serves CreatAbflussparameter,
 * which finds or creates a sealed or unsealed set by name, copies losses, runoff coefficients and
 * storage values, then fills the substance parameters. The load-category constructor serves
 * GetIdAbflussparameter. CreatAbflussparameterNat needs neither object and builds natural sets for
 * external areas under a generated name.
 */
using System;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Kosim.Data.Inventory;
using System.Globalization;
using System.Linq;

namespace Evdania.Kosim.Export
{
  class AbflussparameterHelper
  {
    #region Fields
    /// <summary>
    /// Source data for CreatAbflussparameter and ImportSgParameter; stays null when the
    /// load-category constructor is used.
    /// </summary>
    private AbflussParameterDO m_ap = null;
    private EBelastungskategorie m_bBelKat; //zum export der Belastungskategorien
    private InventoryManager m_inventoryManager;
    #endregion
    #region Ctor
    /// <summary>
    /// Use this constructor before CreatAbflussparameter; m_bBelKat keeps its enum default here.
    /// </summary>
    public AbflussparameterHelper(InventoryManager inventoryManager, AbflussParameterDO ap)
    {
      m_ap = ap;
      m_inventoryManager = inventoryManager;
    }
    /// <summary>
    /// zum export der belastungskategorien
    /// </summary>
    /// <param name="inventoryManager"></param>
    /// <param name="bBelKat"></param>
    public AbflussparameterHelper(InventoryManager inventoryManager, EBelastungskategorie bBelKat)
    {
      m_bBelKat = bBelKat;
      m_inventoryManager = inventoryManager;
    }
    #endregion
    #region Methods
    /// <summary>
    /// Finds or creates a natural runoff set whose name is built from both inputs, so equal inputs
    /// share one set. A set that already exists is returned unchanged. Only a new set gets the
    /// curve number, the base runoff and the characteristic rain value 60 written.
    /// </summary>
    public int CreatAbflussparameterNat(double dCN, double dBasisAblSpende)
    {
      // Example: dCN 75 and dBasisAblSpende 0.5 give "APN_75_0.5"; the base value uses the
      // invariant culture, so its decimal separator is always a point.
      string strNameparam = string.Format("APN_{0}_{1}", dCN, dBasisAblSpende.ToString(CultureInfo.InvariantCulture));
      int idAb = ParametersatzAbflussNatuerlich.GetID(ref m_inventoryManager, strNameparam); //id des parameters für Fläche aussengebiet
      // An id of 0 is taken to mean that no set with this name exists yet.
      if (idAb == 0) //neuer Parameter
      {
        idAb = ParametersatzAbflussNatuerlich.Create(ref m_inventoryManager, DatenKind.Planung);
        KosimInventory.ParametersatzAbflussNatuerlichRow abfRow = ParametersatzAbflussNatuerlich.Get(ref m_inventoryManager, idAb);
        abfRow.Bezeichnung = strNameparam;
        abfRow.CurveNumber = dCN;
        abfRow.Basisabflussspende = dBasisAblSpende;
        abfRow.CharakteristischeRegenspende1 = 60;
      }
      return idAb;
    }
    /// <summary>
    /// liefert id des vorbelegungsparamsatzes
    /// </summary>
    /// <returns></returns>
    public int GetIdAbflussparameter()
    {
      // Bauanschlusskanal is the fallback for any category other than A, B or C.
      TypVorbelegungParametersatzAbflussKind eVorbelKat = TypVorbelegungParametersatzAbflussKind.Bauanschlusskanal;
      switch(m_bBelKat)
      {
        case EBelastungskategorie.A:
          eVorbelKat = TypVorbelegungParametersatzAbflussKind.Belastungskategorie_A;
          break;
        case EBelastungskategorie.B:
          eVorbelKat = TypVorbelegungParametersatzAbflussKind.Belastungskategorie_B;
          break;
        case EBelastungskategorie.C:
          eVorbelKat = TypVorbelegungParametersatzAbflussKind.Belastungskategorie_C;
          break;
      }
      return ParametersatzAbflussBefestigt.GetParBefIDVorbelegungs(m_inventoryManager, eVorbelKat);
    }
    /// <summary>
    /// Finds or creates a sealed or unsealed runoff set named after m_ap.Name and overwrites its
    /// values from m_ap, so a set found by name is updated rather than duplicated. Requires the
    /// AbflussParameterDO constructor. For a Typ other than Befestigt or Unbefestigt nothing is
    /// created, and idAbfluss stays 0 for the substance steps below. Throws when creation yields id
    /// 0.
    /// </summary>
    public int CreatAbflussparameter()
    {
      int idAbfluss = 0;
      switch (m_ap.Typ)
      {
        case ETypFlaechenArt.Befestigt:
          idAbfluss = ParametersatzAbflussBefestigt.GetID(ref m_inventoryManager, m_ap.Name); //id des parameters für Fläche 
          // Any non-positive id counts as not found and leads to a new set.
          if (idAbfluss <= 0)
          {
            idAbfluss = ParametersatzAbflussBefestigt.Create(ref m_inventoryManager, DatenKind.Planung, FlaechentypParamKind.Parkplatz);
          }
          // Checked after the create call: a 0 here means the new set could not be made.
          if (idAbfluss == 0)
          {
            throw new Exception("ParametersatzAbflussBefestigt " + m_ap.Name + " konnte nicht erstellt werden.");
          }
          KosimInventory.ParametersatzAbflussBefestigtRow apbRow = ParametersatzAbflussBefestigt.Get(ref m_inventoryManager, idAbfluss);
          apbRow.Bezeichnung = m_ap.Name;
          apbRow.VBen = m_ap.Benetzungsverlust;
          apbRow.VMuld = m_ap.Muldenverlust;
          apbRow.StartwertBenetzungspeicher = 0.0; //Hat kein Entsprechung von EVDANIA in das KOSIM zu treten
          apbRow.StartwertMuldenauffuellgrad = 0.0; // Hat kein Entsprechung von EVDANIA in das KOSIM zu treten
          apbRow.PsiA = m_ap.AbflussbeiwertAnfang;
          apbRow.PsiE = m_ap.AbflussbeiwertEnde;
          apbRow.StartwertBenetzungspeicher = m_ap.BenetzungSpeicherStart;
          apbRow.StartwertMuldenauffuellgrad = m_ap.MuldenauffuellgradStart;
          apbRow.SpeicherkonstanteKonstant = m_ap.SpeicherkonstanteKonstant;
          // The rain-dependent storage values are only written when the storage constant varies.
          // With a constant storage constant the row keeps whatever values it already had.
          if (!m_ap.SpeicherkonstanteKonstant)
          {
            apbRow.CharakteristischeRegenspende = m_ap.CharakteristischeRegenspende;
            apbRow.SpeicherkonstanteMax = m_ap.SpeicherkonstanteMax;
            apbRow.SpeicherkonstanteMin = m_ap.SpeicherkonstanteMin;
          }
          break;
        case ETypFlaechenArt.Unbefestigt:
          // Same find-or-create rule as for sealed areas: a non-positive id creates a new set, and
          // 0 after creation throws.
          idAbfluss = ParametersatzAbflussUnbefestigt.GetID(ref m_inventoryManager, m_ap.Name); //id des parameters für Fläche
          if (idAbfluss <= 0) //keine Boden für den Unbef. Fall
          {
            idAbfluss = ParametersatzAbflussUnbefestigt.Create(ref m_inventoryManager, DatenKind.Planung);
          }
          if (idAbfluss == 0)
          {
            throw new Exception("ParametersatzAbflussUnbefestigt " + m_ap.Name + " konnte nicht erstellt werden.");
          }
          KosimInventory.ParametersatzAbflussUnbefestigtRow apuRow = ParametersatzAbflussUnbefestigt.Get(ref m_inventoryManager, idAbfluss);
          apuRow.Bezeichnung = m_ap.Name;
          apuRow.VBen = m_ap.Benetzungsverlust;
          apuRow.VMuld = m_ap.Muldenverlust;
          apuRow.StartwertBenetzungspeicher = 0.0; //Hat kein Entsprechung von EVDANIA in das KOSIM zu treten
          apuRow.StartwertMuldenauffuellgrad = 0.0; //Hat kein Entsprechung von EVDANIA in das KOSIM zu treten
          apuRow.PsiA = m_ap.AbflussbeiwertAnfang;
          apuRow.PsiE = m_ap.AbflussbeiwertEnde;
          apuRow.StartwertBenetzungspeicher = m_ap.BenetzungSpeicherStart;
          apuRow.StartwertMuldenauffuellgrad = m_ap.MuldenauffuellgradStart;
          apuRow.SpeicherkonstanteKonstant = m_ap.SpeicherkonstanteKonstant;
          if (!m_ap.SpeicherkonstanteKonstant)
          {
            apuRow.CharakteristischeRegenspende = m_ap.CharakteristischeRegenspende;
            apuRow.SpeicherkonstanteMax = m_ap.SpeicherkonstanteMax;
            apuRow.SpeicherkonstanteMin = m_ap.SpeicherkonstanteMin;
          }
          // The soil type is always set to Sonstiges. Infiltration, regeneration and decline
          // values come from the soil class only when one is referenced; otherwise the row keeps
          // its current values.
          apuRow.TypBoden = (int)TypUnbefestigteFlaechenKind.Sonstiges;
          if (m_ap.BodenklasseRef != null)
          {
            apuRow.Anfangsinfiltrationsrate = m_ap.BodenklasseRef.InfiltrationsrateAnfang;
            apuRow.Endinfiltrationsrate = m_ap.BodenklasseRef.InfiltrationsrateEnde;
            apuRow.StartwertInfiltrationsrate = m_ap.BodenklasseRef.InfiltrationsrateStart;
            apuRow.Regenerationskonstante = m_ap.BodenklasseRef.Regenerationskonstante;
            apuRow.Rueckgangskonstante = m_ap.BodenklasseRef.Rueckgangskonstante;
          }
          break;
      }

      //brauche stoffset mit ID 0 
      StoffHelper.SetStoffeAp2null(m_inventoryManager, idAbfluss);
      // Must follow SetStoffeAp2null, because ImportSgParameter reads the StoffRW row for this
      // parameter set id.
      ImportSgParameter(idAbfluss);
      return idAbfluss;
    }

    /// <summary>
    /// Copies each StoffgroesseParameterDO referenced by m_ap into the substance element of set
    /// idAP for the matching substance. It sets the mode to DUP and writes the concentration,
    /// wash-off, accumulation and pollutant potential values. References of other types are
    /// ignored, and with none nothing is written.
    /// </summary>
    private void ImportSgParameter(int idAP)
    {
      foreach (var sgp in ((BusinessEntity)m_ap).ListRefs.Where(sgp => sgp is StoffgroesseParameterDO).ToList())
      {
        StoffgroesseParameterDO sgParDo=(StoffgroesseParameterDO)sgp;
        // Looks up the substance id by the Stoffgroesse string of the parameter object.
        int idStoff = Stoffgroessen.GetIDCaseSens(ref m_inventoryManager, sgParDo.Stoffgroesse);
        //hole row für RW mit stoffset
        KosimInventory.StoffRWRow stoffrwRow = StoffRW.GetByRWID(ref m_inventoryManager, idAP);
        KosimInventory.StoffRWElementRow stoffrwelmRow = StoffRWElement.Get(ref m_inventoryManager, stoffrwRow.id, idStoff);
        stoffrwelmRow.modus = (int)StoffRWModusKind.DUP;
        stoffrwelmRow.CrConst = sgParDo.Regenwasserkonzentration;
        stoffrwelmRow.Pab = sgParDo.Schmutzabtrag;
        stoffrwelmRow.AbtragK2 = sgParDo.Abtragsrate;
        stoffrwelmRow.Pmax = sgParDo.SchmutzfrachtpotenzialMax;
        stoffrwelmRow.AkkuK1 = sgParDo.Akkumulationsrate;
        stoffrwelmRow.PvtNull = sgParDo.SchmutzfrachtpotenzialStart;
      }
    }
    #endregion Methods
  }
}
