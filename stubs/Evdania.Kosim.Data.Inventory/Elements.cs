// Stands in for the maker's library Evdania.Kosim.Data.Inventory (its element classes: create and find rows by id).
using System;
using System.Drawing;
using System.Linq;

namespace Evdania.Kosim.Data.Inventory
{
    public static class GenerierungGebietsdaten
    {
        public static KosimInventory.GenerierungGebietsdatenRow Get(ref InventoryManager im)
        {
            im.Complete();
            return (KosimInventory.GenerierungGebietsdatenRow)im.dsKosimInventory.GenerierungGebietsdaten.Rows[0];
        }
    }

    public static class Gebiet
    {
        public static int Create(ref InventoryManager im, DatenKind kind) { return im.Add(im.dsKosimInventory.Gebiet, kind).id; }
        public static KosimInventory.GebietRow Get(ref InventoryManager im, int id) { return im.dsKosimInventory.Gebiet.FindById(id); }
    }

    public static class Flaeche
    {
        /// <summary>Creates a sub-area of a catchment or outer catchment; 0 when no such parent exists.</summary>
        public static int Create(ref InventoryManager im, DatenKind kind, int idGebiet)
        {
            if (im.dsKosimInventory.Gebiet.FindById(idGebiet) == null && im.dsKosimInventory.Aussengebiet.FindById(idGebiet) == null)
            {
                return 0;
            }
            var row = im.Add(im.dsKosimInventory.Flaeche, kind);
            row.IDGebiet = idGebiet;
            return row.id;
        }
        public static KosimInventory.FlaecheRow Get(ref InventoryManager im, int id) { return im.dsKosimInventory.Flaeche.FindById(id); }
    }

    public static class Transport
    {
        public static int Create(ref InventoryManager im, DatenKind kind, TransporttypKind typ)
        {
            var row = im.Add(im.dsKosimInventory.Transport, kind);
            row.Typ = (int)typ;
            return row.id;
        }
        public static KosimInventory.TransportRow Get(ref InventoryManager im, int id) { return im.dsKosimInventory.Transport.FindById(id); }
    }

    public static class Einzeleinleiter
    {
        public static int Create(ref InventoryManager im, DatenKind kind) { return im.Add(im.dsKosimInventory.Einzeleinleiter, kind).id; }
        public static KosimInventory.EinzeleinleiterRow Get(ref InventoryManager im, int id) { return im.dsKosimInventory.Einzeleinleiter.FindById(id); }
    }

    public static class Aussengebiet
    {
        public static int Create(ref InventoryManager im, DatenKind kind) { return im.Add(im.dsKosimInventory.Aussengebiet, kind).id; }
        public static KosimInventory.AussengebietRow Get(ref InventoryManager im, int id) { return im.dsKosimInventory.Aussengebiet.FindById(id); }
    }

    public static class Mischwasserbauwerk
    {
        public static int Create(ref InventoryManager im, DatenKind kind) { return im.Add(im.dsKosimInventory.Mischwasserbauwerk, kind).id; }
        public static KosimInventory.MischwasserbauwerkRow Get(ref InventoryManager im, int id) { return im.dsKosimInventory.Mischwasserbauwerk.FindById(id); }
    }

    public static class Regenrueckhaltebecken
    {
        public static int Create(ref InventoryManager im, DatenKind kind) { return im.Add(im.dsKosimInventory.Regenrueckhaltebecken, kind).id; }
        public static KosimInventory.RegenrueckhaltebeckenRow Get(ref InventoryManager im, int id) { return im.dsKosimInventory.Regenrueckhaltebecken.FindById(id); }
    }

    public static class Regenwasserbehandlung
    {
        public static int Create(ref InventoryManager im, DatenKind kind) { return im.Add(im.dsKosimInventory.Regenwasserbehandlung, kind).id; }
        public static KosimInventory.RegenwasserbehandlungRow Get(ref InventoryManager im, int id) { return im.dsKosimInventory.Regenwasserbehandlung.FindById(id); }
    }

    public static class Klaeranlage
    {
        public static int Create(ref InventoryManager im, DatenKind kind) { return im.Add(im.dsKosimInventory.Klaeranlage, kind).id; }
        public static KosimInventory.KlaeranlageRow Get(ref InventoryManager im, int id) { return im.dsKosimInventory.Klaeranlage.FindById(id); }
    }

    public static class Periode
    {
        internal static int Create(InventoryManager im, string name)
        {
            var row = im.Add(im.dsKosimInventory.Periode, DatenKind.Neu);
            row.Bezeichnung = name;
            return row.id;
        }
        /// <summary>Id of the period with this name; 0 when there is none.</summary>
        public static int GetID(ref InventoryManager im, string name)
        {
            var row = im.dsKosimInventory.Periode.Rows.Cast<KosimInventory.PeriodeRow>().FirstOrDefault(r => r.Bezeichnung == name);
            return row == null ? 0 : row.id;
        }
    }

    public static class ParametersatzAbflussNatuerlich
    {
        public static int GetID(ref InventoryManager im, string name) { return Names.Find(im.dsKosimInventory.ParametersatzAbflussNatuerlich, name, StringComparison.Ordinal); }
        public static int Create(ref InventoryManager im, DatenKind kind)
        {
            int id = im.Add(im.dsKosimInventory.ParametersatzAbflussNatuerlich, kind).id;
            im.Add(im.dsKosimInventory.StoffRW, kind).IDParametersatz = id;
            return id;
        }
        public static KosimInventory.ParametersatzAbflussNatuerlichRow Get(ref InventoryManager im, int id) { return im.dsKosimInventory.ParametersatzAbflussNatuerlich.FindById(id); }
    }

    public static class ParametersatzAbflussBefestigt
    {
        public static int GetID(ref InventoryManager im, string name) { return Names.Find(im.dsKosimInventory.ParametersatzAbflussBefestigt, name, StringComparison.Ordinal); }
        public static int Create(ref InventoryManager im, DatenKind kind, FlaechentypParamKind typ) { return Create(im, kind, typ); }
        internal static int Create(InventoryManager im, DatenKind kind, FlaechentypParamKind typ)
        {
            var row = im.Add(im.dsKosimInventory.ParametersatzAbflussBefestigt, kind);
            row.Flaechentyp = (int)typ;
            row.TypVorbelegung = -1;
            im.Add(im.dsKosimInventory.StoffRW, kind).IDParametersatz = row.id;
            return row.id;
        }
        public static KosimInventory.ParametersatzAbflussBefestigtRow Get(ref InventoryManager im, int id) { return im.dsKosimInventory.ParametersatzAbflussBefestigt.FindById(id); }
        /// <summary>Id of the preset parameter set of this kind; 0 when the inventory has none.</summary>
        public static int GetParBefIDVorbelegungs(InventoryManager im, TypVorbelegungParametersatzAbflussKind kind)
        {
            var row = im.dsKosimInventory.ParametersatzAbflussBefestigt.Rows.Cast<KosimInventory.ParametersatzAbflussBefestigtRow>().FirstOrDefault(r => r.TypVorbelegung == (int)kind);
            return row == null ? 0 : row.id;
        }
    }

    public static class ParametersatzAbflussUnbefestigt
    {
        public static int GetID(ref InventoryManager im, string name) { return Names.Find(im.dsKosimInventory.ParametersatzAbflussUnbefestigt, name, StringComparison.Ordinal); }
        public static int Create(ref InventoryManager im, DatenKind kind)
        {
            int id = im.Add(im.dsKosimInventory.ParametersatzAbflussUnbefestigt, kind).id;
            im.Add(im.dsKosimInventory.StoffRW, kind).IDParametersatz = id;
            return id;
        }
        public static KosimInventory.ParametersatzAbflussUnbefestigtRow Get(ref InventoryManager im, int id) { return im.dsKosimInventory.ParametersatzAbflussUnbefestigt.FindById(id); }
    }

    public static class ParametersatzTWAbflussspende
    {
        public static int Create(ref InventoryManager im, DatenKind kind)
        {
            int id = im.Add(im.dsKosimInventory.ParametersatzTWAbflussspende, kind).id;
            im.Add(im.dsKosimInventory.StoffTW, kind).IDParametersatz = id;
            return id;
        }
        public static KosimInventory.ParametersatzTWAbflussspendeRow Get(ref InventoryManager im, int id) { return im.dsKosimInventory.ParametersatzTWAbflussspende.FindById(id); }
    }

    public static class Stoffgroessen
    {
        public static int Create(ref InventoryManager im) { return im.Add(im.dsKosimInventory.Stoffgroessen, DatenKind.Neu).id; }
        public static KosimInventory.StoffgroessenRow Get(ref InventoryManager im, int id) { return im.dsKosimInventory.Stoffgroessen.FindById(id); }
        /// <summary>Id of the substance with this name, ignoring case; 0 when there is none.</summary>
        public static int GetID(ref InventoryManager im, string name) { return Names.Find(im.dsKosimInventory.Stoffgroessen, name, StringComparison.OrdinalIgnoreCase); }
        public static int GetIDCaseSens(ref InventoryManager im, string name) { return Names.Find(im.dsKosimInventory.Stoffgroessen, name, StringComparison.Ordinal); }
    }

    public static class StoffRW
    {
        /// <summary>The substance set of a runoff parameter set; null when it has none.</summary>
        public static KosimInventory.StoffRWRow GetByRWID(ref InventoryManager im, int idParametersatz)
        {
            return im.dsKosimInventory.StoffRW.Rows.Cast<KosimInventory.StoffRWRow>().FirstOrDefault(r => r.IDParametersatz == idParametersatz);
        }
    }

    public static class StoffRWElement
    {
        /// <summary>The values of a substance in a substance set, made on first use.</summary>
        public static KosimInventory.StoffRWElementRow Get(ref InventoryManager im, int idStoffRW, int idStoff)
        {
            var row = im.dsKosimInventory.StoffRWElement.Rows.Cast<KosimInventory.StoffRWElementRow>().FirstOrDefault(r => r.IDStoffRW == idStoffRW && r.IDStoff == idStoff);
            if (row == null)
            {
                row = im.Add(im.dsKosimInventory.StoffRWElement, DatenKind.Neu);
                row.IDStoffRW = idStoffRW;
                row.IDStoff = idStoff;
            }
            return row;
        }
    }

    public static class StoffTW
    {
        /// <summary>The substance set of a dry weather parameter set; null when it has none.</summary>
        public static KosimInventory.StoffTWRow GetByTWID(ref InventoryManager im, int idParametersatz)
        {
            return im.dsKosimInventory.StoffTW.Rows.Cast<KosimInventory.StoffTWRow>().FirstOrDefault(r => r.IDParametersatz == idParametersatz);
        }
    }

    public static class StoffTWElement
    {
        /// <summary>The values of a substance in a dry weather substance set, made on first use.</summary>
        public static KosimInventory.StoffTWElementRow Get(ref InventoryManager im, int idStoffTW, int idStoff)
        {
            var row = im.dsKosimInventory.StoffTWElement.Rows.Cast<KosimInventory.StoffTWElementRow>().FirstOrDefault(r => r.IDStoffTW == idStoffTW && r.IDStoff == idStoff);
            if (row == null)
            {
                row = im.Add(im.dsKosimInventory.StoffTWElement, DatenKind.Neu);
                row.IDStoffTW = idStoffTW;
                row.IDStoff = idStoff;
            }
            return row;
        }
    }

    public static class KosimSystemScreen
    {
        /// <summary>Sets where an element and its label are drawn in the system plan.</summary>
        public static void SetElevationData(ref InventoryManager im, int idElement, PointF position, int labelOrientierung, int textOrientierung, double fontSize, int labelModus)
        {
            var row = im.dsKosimInventory.SystemScreen.Rows.Cast<KosimInventory.SystemScreenRow>().FirstOrDefault(r => r.IDElement == idElement);
            if (row == null)
            {
                row = im.Add(im.dsKosimInventory.SystemScreen, DatenKind.Neu);
                row.IDElement = idElement;
            }
            row.X = position.X;
            row.Y = position.Y;
            row.LabelOrientierung = labelOrientierung;
            row.TextOrientierung = textOrientierung;
            row.FontSize = fontSize;
            row.LabelModus = labelModus;
        }
    }

    internal static class Names
    {
        public static int Find<T>(KosimTable<T> table, string name, StringComparison comparison) where T : KosimElementRow
        {
            var row = table.Rows.Cast<T>().FirstOrDefault(r => string.Equals(r.Bezeichnung, name, comparison));
            return row == null ? 0 : row.id;
        }
    }
}
