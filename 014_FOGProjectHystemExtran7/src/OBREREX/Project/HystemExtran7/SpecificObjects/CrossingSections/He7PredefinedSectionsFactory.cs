/*
 * Builds ready-made cross sections for the standard section kinds. A caller passes a cross-section
 * name, the switch picks one Create method by its SectionType, and that method fills a new special
 * cross section from a fixed 26-row table of literal values. Every Create method drives the single
 * PredefinedSectionBuilder, whose CrossSection property holds the section under construction. Each
 * method must therefore call CreateCrossSection before OpenSection, DescribeSection or
 * AddExtranPoint. The builder takes a new item from the workspace's Special gallery, may mark it
 * open, assigns its id and long description, and appends the points in row order. Kinds with no
 * case that builds a table come back as null.
 */
using System.Diagnostics;
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    /// <summary>
    /// Holds one builder for its whole lifetime. Each successful call to
    /// ConstructStandardCrossSection makes the builder point at a new section. A section returned
    /// earlier stays with the caller, and the builder does not touch it again.
    /// </summary>
    class He7PredefinedSectionsFactory
    {
        /// <summary>
        /// Created once with the factory and reused by every Create method. Its CrossSection
        /// property is the only state those methods share, and it holds just the section currently
        /// being built.
        /// </summary>
        private readonly PredefinedSectionBuilder m_sectionBuilder = new PredefinedSectionBuilder();

        /// <summary>
        /// Wires the workspace into the builder before any section is made. The argument is not
        /// checked here, so a null workspace only surfaces at the first construction, when
        /// CreateCrossSection indexes it and throws NullReferenceException.
        /// </summary>
        public He7PredefinedSectionsFactory(He7CrossSectionWorkspace workspace)
        {
            m_sectionBuilder.Workspace = workspace;
        }

        /// <summary>
        /// Maps a standard section kind to its table-building method and returns the new section.
        /// It returns null for DoubleTrapezoid, OpenChanel, SpecialSection, Unspecified and any
        /// value not listed, so callers must handle null. Each non-null result comes from its own
        /// CreateNewItem call on the Special gallery, made during this call.
        /// </summary>
        public IHe7CrossSection ConstructStandardCrossSection(He7CrossSectionName crossSectionName)
        {
            // Special sections are not meant to be built here. Debug.Assert is compiled only when
            // DEBUG is defined, so in a release build a SpecialSection name passes through to its
            // case below, which returns null.
            Debug.Assert(crossSectionName.SectionType != He7StandardCrossSections.SpecialSection);

            // Dispatch looks at SectionType only. The id and description of the result come from
            // the fixed strings each Create method passes to DescribeSection, not from the
            // caller's name.
            switch (crossSectionName.SectionType)
            {
                // Each case hands the whole name on, but the chosen method alone decides the
                // table, the id and the description of the section.
                case He7StandardCrossSections.Circular: return CreateKreis(crossSectionName);
                case He7StandardCrossSections.Cap: return CreateHaube(crossSectionName);
                case He7StandardCrossSections.CircularInflated: return CreateKreisUberhoht(crossSectionName);
                case He7StandardCrossSections.CircularStretched: return CreateKreisGestreckt(crossSectionName);
                case He7StandardCrossSections.DoubleTrapezoid: return null;
                case He7StandardCrossSections.Dragon: return CreateDrachen(crossSectionName);
                case He7StandardCrossSections.Egg: return CreateElquerschnltt(crossSectionName);
                case He7StandardCrossSections.EggInflated: return CreateEiUeberhoeht(crossSectionName);
                case He7StandardCrossSections.EggPressed: return CreateEiGedrueckt(crossSectionName);
                case He7StandardCrossSections.EggWide: return CreateEiBreit(crossSectionName);
                case He7StandardCrossSections.Halfshell: return CreateHalbschale(crossSectionName);
                // The horseshoe kinds are matched by code, not by name. Horseshoe builds the table
                // described as 2:1.66, HorseShoeDin the 2:1.5 table, and HorseShoePressed_2_1 the
                // table described as Maul gestaucht.
                case He7StandardCrossSections.Horseshoe: return CreateMaul2_166(crossSectionName);
                case He7StandardCrossSections.HorseShoeDin: return CreateMaul2_15(crossSectionName);
                case He7StandardCrossSections.HorseShoeInfalted: return CreateMaulUeberhoeht(crossSectionName);
                case He7StandardCrossSections.HorseShoePressed: return CreateMaulGedrueckt(crossSectionName);
                case He7StandardCrossSections.HorseShoePressed_2_1: return CreateMaulGestaucht(crossSectionName);
                case He7StandardCrossSections.HorseShoeStretched: return CreateMaulGestreckt(crossSectionName);
                case He7StandardCrossSections.OpenChanel: return null;
                case He7StandardCrossSections.Parable: return CreateParabel(crossSectionName);
                // Pipeline reuses the circle table, so it yields a section with the same id string
                // and the same points as Circular.
                case He7StandardCrossSections.Pipeline: return CreateKreis(crossSectionName);
                case He7StandardCrossSections.Rectangle: return CreateRectangular(crossSectionName);
                case He7StandardCrossSections.RectangularSb_1_1: return CreateRectangularSB11(crossSectionName);
                case He7StandardCrossSections.RectangularSb_1_2: return CreateRectangularSB12(crossSectionName);
                case He7StandardCrossSections.RectangularSb_2_1: return CreateRectangularSB21(crossSectionName);
                case He7StandardCrossSections.RectangularShb_1_1_02: return CreateRectangularSHB1102(crossSectionName);
                case He7StandardCrossSections.RectangularShb_1_1_04: return CreateRectangularSHB1104(crossSectionName);
                case He7StandardCrossSections.RectangularShb_1_2_02: return CreateRectangularSHB1202(crossSectionName);
                case He7StandardCrossSections.RectangularShb_1_2_04: return CreateRectangularSHB1204(crossSectionName);
                case He7StandardCrossSections.RectangularShb_2_1_02: return CreateRectangularSHB2102(crossSectionName);
                case He7StandardCrossSections.RectangularShb_2_1_04: return CreateRectangularSHB2104(crossSectionName);
                // In release builds, where the assertion above is absent, a SpecialSection name
                // lands here and yields null, as Unspecified and the default branch do.
                case He7StandardCrossSections.SpecialSection: return null;
                case He7StandardCrossSections.Trapezoid: return CreateTrapezoid(crossSectionName);
                case He7StandardCrossSections.Unspecified: return null;
                // Any value outside the listed members, for example an integer cast to
                // He7StandardCrossSections, also gives null rather than an exception.
                default: return null;
            }
        }

        /// <summary>
        /// Builds the circular section. Like every Create method it runs the same sequence:
        /// CreateCrossSection, DescribeSection, one AddExtranPoint per row, then returns what the
        /// builder now holds. Calling these out of order would write into a null CrossSection or
        /// into the previous section.
        /// </summary>
        private IHe7CrossSection CreateKreis(He7CrossSectionName crossSectionName)
        {
            // Must come first. It replaces the builder's CrossSection with a new item from the
            // Special gallery, and every following call in this method writes into that item.
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            // The first string becomes the section's id through AssignId. The second is stored
            // verbatim as LongDescription and is not parsed anywhere in this class.
            m_sectionBuilder.DescribeSection("Kreis (B:H=2:2)", "A=3.14 B=2.00 H=2.00 U=6.28");

            // b       h
            m_sectionBuilder.AddExtranPoint(0.000000000, 0.000000000, 0.000000000);
            // Rows are appended bottom to top, with the second value rising from 0 to 1 over the
            // 26 rows. The table mirrors around its middle: this row's first value 0.39221 at
            // second value 0.013415 reappears at 0.986585, since 0.013415 + 0.986585 = 1.
            m_sectionBuilder.AddExtranPoint(0.392210000, 0.013415000, 0.104658000);
            m_sectionBuilder.AddExtranPoint(0.543003000, 0.037476000, 0.205290000);
            m_sectionBuilder.AddExtranPoint(0.650432000, 0.067970000, 0.301826000);
            m_sectionBuilder.AddExtranPoint(0.733788000, 0.103273000, 0.394206000);
            m_sectionBuilder.AddExtranPoint(0.800632000, 0.142376000, 0.482361000);
            m_sectionBuilder.AddExtranPoint(0.854840000, 0.184547000, 0.566217000);
            m_sectionBuilder.AddExtranPoint(0.898707000, 0.229206000, 0.645694000);
            m_sectionBuilder.AddExtranPoint(0.933693000, 0.275867000, 0.720700000);
            m_sectionBuilder.AddExtranPoint(0.960762000, 0.324102000, 0.791141000);
            m_sectionBuilder.AddExtranPoint(0.980580000, 0.373529000, 0.856904000);
            m_sectionBuilder.AddExtranPoint(0.993569000, 0.423789000, 0.917867000);
            // This row and the next are the only two with first value 1.0, at second values
            // 0.474542 and 0.525458. Like every mirrored pair, those two sum to 1.
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.474542000, 0.973890000);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.525458000, 1.024813000);
            m_sectionBuilder.AddExtranPoint(0.993569000, 0.576211000, 1.070448000);
            m_sectionBuilder.AddExtranPoint(0.980580000, 0.626471000, 1.110578000);
            m_sectionBuilder.AddExtranPoint(0.960762000, 0.675898000, 1.144938000);
            m_sectionBuilder.AddExtranPoint(0.933693000, 0.724133000, 1.173209000);
            m_sectionBuilder.AddExtranPoint(0.898707000, 0.770794000, 1.194986000);
            m_sectionBuilder.AddExtranPoint(0.854840000, 0.815453000, 1.209745000);
            m_sectionBuilder.AddExtranPoint(0.800632000, 0.857624000, 1.216773000);
            m_sectionBuilder.AddExtranPoint(0.733788000, 0.896727000, 1.215039000);
            m_sectionBuilder.AddExtranPoint(0.650432000, 0.932030000, 1.202923000);
            m_sectionBuilder.AddExtranPoint(0.543003000, 0.962524000, 1.177471000);
            m_sectionBuilder.AddExtranPoint(0.392210000, 0.986585000, 1.131640000);
            // The last row takes the first value back to 0 and sets the other two to 1.0. The
            // third value peaks at 1.216773 a few rows earlier and comes back down to 1.0 here.
            m_sectionBuilder.AddExtranPoint(0.000000000, 1.000000000, 1.000000000);

            // Returns the builder's current section. The builder keeps this reference until the
            // next CreateCrossSection replaces it.
            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the egg section. Unlike the circle its rows are not mirrored: the first value
        /// reaches 1.0 only at second value 0.675499, well above 0.5.
        /// </summary>
        private IHe7CrossSection CreateElquerschnltt(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            // Uses the one-argument overload, which makes this the only closed section in the
            // factory whose LongDescription is an empty string.
            m_sectionBuilder.DescribeSection("Ei (B:H=2:3)");

            m_sectionBuilder.AddExtranPoint(0.000000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.325222000, 0.011620000, 0.130240000);
            m_sectionBuilder.AddExtranPoint(0.429839000, 0.031563000, 0.243786000);
            m_sectionBuilder.AddExtranPoint(0.512466000, 0.056194000, 0.338089000);
            m_sectionBuilder.AddExtranPoint(0.586900000, 0.084921000, 0.420773000);
            m_sectionBuilder.AddExtranPoint(0.653827000, 0.117335000, 0.496189000);
            m_sectionBuilder.AddExtranPoint(0.713802000, 0.153059000, 0.566245000);
            m_sectionBuilder.AddExtranPoint(0.767278000, 0.191742000, 0.631898000);
            m_sectionBuilder.AddExtranPoint(0.814621000, 0.233054000, 0.693671000);
            m_sectionBuilder.AddExtranPoint(0.856137000, 0.276685000, 0.751867000);
            m_sectionBuilder.AddExtranPoint(0.892085000, 0.322336000, 0.806665000);
            m_sectionBuilder.AddExtranPoint(0.922656000, 0.369723000, 0.858177000);
            m_sectionBuilder.AddExtranPoint(0.948030000, 0.418569000, 0.906466000);
            m_sectionBuilder.AddExtranPoint(0.968335000, 0.468607000, 0.951571000);
            m_sectionBuilder.AddExtranPoint(0.983675000, 0.519575000, 0.993509000);
            m_sectionBuilder.AddExtranPoint(0.994125000, 0.571215000, 1.032284000);
            m_sectionBuilder.AddExtranPoint(0.999736000, 0.623275000, 1.067890000);
            // This is the single row whose first value is exactly 1.0. The rows on both sides are
            // smaller, so the table has no flat stretch.
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.675499000, 1.100302000);
            m_sectionBuilder.AddExtranPoint(0.987907000, 0.727446000, 1.128946000);
            m_sectionBuilder.AddExtranPoint(0.960761000, 0.778372000, 1.152450000);
            m_sectionBuilder.AddExtranPoint(0.917248000, 0.827463000, 1.169362000);
            m_sectionBuilder.AddExtranPoint(0.854839000, 0.873803000, 1.178024000);
            m_sectionBuilder.AddExtranPoint(0.768977000, 0.916301000, 1.176265000);
            m_sectionBuilder.AddExtranPoint(0.650431000, 0.953521000, 1.160610000);
            m_sectionBuilder.AddExtranPoint(0.475330000, 0.983250000, 1.123486000);
            m_sectionBuilder.AddExtranPoint(0.000000000, 1.000000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the table described as Maul 2:1.66, which serves the Horseshoe kind. Its first
        /// value is 1.0 in one row only, at second value 0.373170, so the peak lies below the
        /// middle of the table.
        /// </summary>
        private IHe7CrossSection CreateMaul2_166(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Maul (B:H=2:1.66=6:5)", "A=2.64 B=2.00 H=1.67 U=5.85");

            m_sectionBuilder.AddExtranPoint(0.000000, 0.000000, 0.000000);
            m_sectionBuilder.AddExtranPoint(0.486278, 0.016411, 0.097570);
            m_sectionBuilder.AddExtranPoint(0.682660, 0.046213, 0.193289);
            m_sectionBuilder.AddExtranPoint(0.821100, 0.084443, 0.289512);
            m_sectionBuilder.AddExtranPoint(0.896389, 0.127954, 0.392330);
            m_sectionBuilder.AddExtranPoint(0.942479, 0.174446, 0.492941);
            m_sectionBuilder.AddExtranPoint(0.972449, 0.222820, 0.588083);
            m_sectionBuilder.AddExtranPoint(0.991056, 0.272413, 0.676686);
            m_sectionBuilder.AddExtranPoint(0.999634, 0.322687, 0.758263);
            // Peak row with first value 1.000000. This table uses six decimals instead of nine,
            // but AddExtranPoint takes doubles either way, so only the precision of the literals
            // differs.
            m_sectionBuilder.AddExtranPoint(1.000000, 0.373170, 0.832313);
            m_sectionBuilder.AddExtranPoint(0.996240, 0.423560, 0.898941);
            m_sectionBuilder.AddExtranPoint(0.988624, 0.473664, 0.958614);
            m_sectionBuilder.AddExtranPoint(0.977083, 0.523284, 1.011686);
            m_sectionBuilder.AddExtranPoint(0.961503, 0.572221, 1.058412);
            m_sectionBuilder.AddExtranPoint(0.941708, 0.620266, 1.098960);
            m_sectionBuilder.AddExtranPoint(0.917469, 0.667201, 1.133427);
            m_sectionBuilder.AddExtranPoint(0.888484, 0.712795, 1.161838);
            m_sectionBuilder.AddExtranPoint(0.854344, 0.756797, 1.184148);
            m_sectionBuilder.AddExtranPoint(0.814522, 0.798935, 1.200236);
            m_sectionBuilder.AddExtranPoint(0.768273, 0.838905, 1.209876);
            m_sectionBuilder.AddExtranPoint(0.714571, 0.876358, 1.212717);
            m_sectionBuilder.AddExtranPoint(0.650594, 0.910859, 1.207675);
            m_sectionBuilder.AddExtranPoint(0.572338, 0.941790, 1.193093);
            m_sectionBuilder.AddExtranPoint(0.473061, 0.968281, 1.166249);
            m_sectionBuilder.AddExtranPoint(0.335504, 0.988916, 1.120545);
            m_sectionBuilder.AddExtranPoint(0.000000, 1.000000, 1.000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the open half-shell, one of three methods that call OpenSection (the others are
        /// CreateTrapezoid and CreateDoubleTrapezoid). Its first value grows steadily from 0 to 1
        /// and never comes back down. The table therefore ends on its largest first value instead
        /// of returning to 0 as the closed shapes do.
        /// </summary>
        private IHe7CrossSection CreateHalbschale(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            // Must follow CreateCrossSection because it writes Closed on the new item. Called
            // earlier, it would change the previous section or throw on a null CrossSection.
            m_sectionBuilder.OpenSection();
            // One-argument overload, so the LongDescription is left as an empty string.
            m_sectionBuilder.DescribeSection("Halbschale (offen) (B:H=2:1)");

            m_sectionBuilder.AddExtranPoint(0.000000, 0.000000, 0.000000);
            m_sectionBuilder.AddExtranPoint(0.280000, 0.009600, 0.053200);
            m_sectionBuilder.AddExtranPoint(0.391900, 0.026800, 0.104500);
            m_sectionBuilder.AddExtranPoint(0.475000, 0.049000, 0.155600);
            m_sectionBuilder.AddExtranPoint(0.542600, 0.075000, 0.205400);
            m_sectionBuilder.AddExtranPoint(0.600000, 0.104000, 0.253900);
            m_sectionBuilder.AddExtranPoint(0.649900, 0.136000, 0.302000);
            m_sectionBuilder.AddExtranPoint(0.694000, 0.170200, 0.348600);
            m_sectionBuilder.AddExtranPoint(0.733200, 0.206600, 0.394300);
            m_sectionBuilder.AddExtranPoint(0.768400, 0.244800, 0.438900);
            m_sectionBuilder.AddExtranPoint(0.800000, 0.284800, 0.482400);
            m_sectionBuilder.AddExtranPoint(0.828500, 0.326200, 0.524800);
            m_sectionBuilder.AddExtranPoint(0.854200, 0.369200, 0.566400);
            m_sectionBuilder.AddExtranPoint(0.877300, 0.413200, 0.606600);
            m_sectionBuilder.AddExtranPoint(0.898000, 0.458400, 0.645600);
            m_sectionBuilder.AddExtranPoint(0.916500, 0.504600, 0.683700);
            m_sectionBuilder.AddExtranPoint(0.933000, 0.551800, 0.720700);
            m_sectionBuilder.AddExtranPoint(0.947400, 0.599600, 0.756500);
            m_sectionBuilder.AddExtranPoint(0.960000, 0.648200, 0.791100);
            m_sectionBuilder.AddExtranPoint(0.970800, 0.697400, 0.824500);
            m_sectionBuilder.AddExtranPoint(0.979800, 0.747000, 0.856800);
            m_sectionBuilder.AddExtranPoint(0.987100, 0.797200, 0.887900);
            m_sectionBuilder.AddExtranPoint(0.992800, 0.847600, 0.917900);
            m_sectionBuilder.AddExtranPoint(0.996800, 0.898200, 0.946500);
            m_sectionBuilder.AddExtranPoint(0.999200, 0.940000, 0.973700);
            // Unlike the closed tables, the third value here rises steadily and ends at its
            // maximum of 1.0 instead of peaking above 1 first.
            m_sectionBuilder.AddExtranPoint(1.000000, 1.000000, 1.000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the stretched circle. The table mirrors like CreateKreis's, e.g. 0.435807754
        /// appears at second values 0.014171035 and 0.985828965. The difference is that six middle
        /// rows hold the first value at exactly 1.
        /// </summary>
        private IHe7CrossSection CreateKreisGestreckt(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Kreis gestreckt (B:H=2:2.5)", "A=4.14 B=2.00 H=2.50 U=7.28");

            m_sectionBuilder.AddExtranPoint(0.000000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.435807754, 0.014171035, 0.11443528);
            m_sectionBuilder.AddExtranPoint(0.599924097, 0.039466878, 0.223364673);
            m_sectionBuilder.AddExtranPoint(0.714095965, 0.071336989, 0.326616507);
            m_sectionBuilder.AddExtranPoint(0.79995324, 0.107988292, 0.424094332);
            m_sectionBuilder.AddExtranPoint(0.865982451, 0.148284327, 0.515663752);
            m_sectionBuilder.AddExtranPoint(0.916447255, 0.19138136, 0.601191722);
            m_sectionBuilder.AddExtranPoint(0.953874557, 0.236593653, 0.680506353);
            m_sectionBuilder.AddExtranPoint(0.979750378, 0.283329441, 0.753432042);
            m_sectionBuilder.AddExtranPoint(0.994951258, 0.331053758, 0.81976381);
            // Start of the flat run. Second values go from 0.379264838 to 0.620735162 in equal
            // steps of about 0.048294065, which keeps the run centred on 0.5 since the two ends
            // sum to 1.
            m_sectionBuilder.AddExtranPoint(1, 0.379264838, 0.879256559);
            m_sectionBuilder.AddExtranPoint(1, 0.427558903, 0.93188947);
            m_sectionBuilder.AddExtranPoint(1, 0.475852968, 0.978578618);
            m_sectionBuilder.AddExtranPoint(1, 0.524147032, 1.02027632);
            m_sectionBuilder.AddExtranPoint(1, 0.572441097, 1.05774241);
            m_sectionBuilder.AddExtranPoint(1, 0.620735162, 1.091589);
            m_sectionBuilder.AddExtranPoint(0.994951258, 0.668946242, 1.12209257);
            m_sectionBuilder.AddExtranPoint(0.979750378, 0.716670559, 1.14860578);
            m_sectionBuilder.AddExtranPoint(0.953874557, 0.763406347, 1.17028161);
            m_sectionBuilder.AddExtranPoint(0.916447255, 0.80861864, 1.18624339);
            m_sectionBuilder.AddExtranPoint(0.865982451, 0.851715673, 1.19549128);
            m_sectionBuilder.AddExtranPoint(0.79995324, 0.892011708, 1.19674116);
            m_sectionBuilder.AddExtranPoint(0.714095965, 0.928663011, 1.18817472);
            m_sectionBuilder.AddExtranPoint(0.599924097, 0.960533122, 1.16667612);
            m_sectionBuilder.AddExtranPoint(0.435807754, 0.985828965, 1.12516295);
            m_sectionBuilder.AddExtranPoint(0.000000000, 1.000000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the raised circle, with the same mirrored structure as CreateKreisGestreckt but a
        /// longer flat run. Eight rows hold first value 1, from second value 0.336617921 to
        /// 0.663382079, again centred on 0.5.
        /// </summary>
        private IHe7CrossSection CreateKreisUberhoht(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Kreis ueberhoeht (B:H=2:3)", "A=5.14 B=2.00 H=3.00 U=8.28");

            m_sectionBuilder.AddExtranPoint(0.000000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.474958844, 0.01496443, 0.125219874);
            m_sectionBuilder.AddExtranPoint(0.649902223, 0.041527756, 0.243099355);
            m_sectionBuilder.AddExtranPoint(0.76830272, 0.074784141, 0.353455857);
            m_sectionBuilder.AddExtranPoint(0.85407813, 0.112756071, 0.456078571);
            m_sectionBuilder.AddExtranPoint(0.916479693, 0.154161618, 0.550747703);
            m_sectionBuilder.AddExtranPoint(0.959905512, 0.198024347, 0.637249794);
            m_sectionBuilder.AddExtranPoint(0.987016161, 0.243527739, 0.715262255);
            m_sectionBuilder.AddExtranPoint(0.999097096, 0.289942477, 0.784447794);
            // Each step in the flat run adds about 0.046680594 to the second value, e.g.
            // 0.336617921 + 0.046680594 = 0.383298515 on the next row.
            m_sectionBuilder.AddExtranPoint(1, 0.336617921, 0.844520042);
            m_sectionBuilder.AddExtranPoint(1, 0.383298515, 0.896468705);
            m_sectionBuilder.AddExtranPoint(1, 0.429979109, 0.941823566);
            m_sectionBuilder.AddExtranPoint(1, 0.476659703, 0.981765124);
            m_sectionBuilder.AddExtranPoint(1, 0.523340297, 1.01720795);
            m_sectionBuilder.AddExtranPoint(1, 0.570020891, 1.04887159);
            m_sectionBuilder.AddExtranPoint(1, 0.616701485, 1.07732988);
            m_sectionBuilder.AddExtranPoint(1, 0.663382079, 1.10304611);
            m_sectionBuilder.AddExtranPoint(0.999097096, 0.710057523, 1.12638437);
            m_sectionBuilder.AddExtranPoint(0.987016161, 0.756472261, 1.14699272);
            m_sectionBuilder.AddExtranPoint(0.959905512, 0.801975653, 1.16354556);
            m_sectionBuilder.AddExtranPoint(0.916479693, 0.845838382, 1.17463412);
            m_sectionBuilder.AddExtranPoint(0.85407813, 0.887243929, 1.178638);
            m_sectionBuilder.AddExtranPoint(0.76830272, 0.925215859, 1.17350612);
            m_sectionBuilder.AddExtranPoint(0.649902223, 0.958472244, 1.15593658);
            m_sectionBuilder.AddExtranPoint(0.474958844, 0.98503557, 1.11872962);
            m_sectionBuilder.AddExtranPoint(0.000000000, 1.000000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the raised egg. As in CreateElquerschnltt the peak is off-centre: the first value
        /// reaches 1 only at second value 0.535900456.
        /// </summary>
        private IHe7CrossSection CreateEiUeberhoeht(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Ei ueberhoeht (B:H=2:3.5)", "A=5.49 B=2.00 H=3.50 U=8.85");

            m_sectionBuilder.AddExtranPoint(0.000000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.346826128, 0.012150011, 0.14027308);
            m_sectionBuilder.AddExtranPoint(0.458087569, 0.032845664, 0.258435051);
            m_sectionBuilder.AddExtranPoint(0.550354488, 0.058593585, 0.355143221);
            m_sectionBuilder.AddExtranPoint(0.631958848, 0.088767903, 0.440302862);
            m_sectionBuilder.AddExtranPoint(0.703865853, 0.122850924, 0.517977939);
            m_sectionBuilder.AddExtranPoint(0.76684205, 0.160368517, 0.589880587);
            m_sectionBuilder.AddExtranPoint(0.821476858, 0.20088088, 0.656841952);
            m_sectionBuilder.AddExtranPoint(0.868234589, 0.243975513, 0.71929969);
            m_sectionBuilder.AddExtranPoint(0.907514343, 0.28926159, 0.777490601);
            m_sectionBuilder.AddExtranPoint(0.939615406, 0.336365591, 0.831548927);
            m_sectionBuilder.AddExtranPoint(0.964765381, 0.384927519, 0.881547);
            m_sectionBuilder.AddExtranPoint(0.983137945, 0.434597764, 0.927517861);
            m_sectionBuilder.AddExtranPoint(0.994855261, 0.485034351, 0.969468946);
            // Peak row with first value exactly 1. The neighbouring values fall off unevenly,
            // 0.994855261 below and 0.998605706 above.
            m_sectionBuilder.AddExtranPoint(1, 0.535900456, 1.00738961);
            m_sectionBuilder.AddExtranPoint(0.998605706, 0.586862097, 1.04125618);
            m_sectionBuilder.AddExtranPoint(0.990662444, 0.637585917, 1.07103416);
            m_sectionBuilder.AddExtranPoint(0.976117114, 0.687736996, 1.0966797);
            m_sectionBuilder.AddExtranPoint(0.95487207, 0.736976603, 1.11814024);
            m_sectionBuilder.AddExtranPoint(0.926782553, 0.784959824, 1.13535467);
            m_sectionBuilder.AddExtranPoint(0.891652819, 0.831332977, 1.14825311);
            m_sectionBuilder.AddExtranPoint(0.844641046, 0.875673805, 1.15616144);
            m_sectionBuilder.AddExtranPoint(0.770594277, 0.916969471, 1.15599311);
            m_sectionBuilder.AddExtranPoint(0.659564819, 0.953607325, 1.14386366);
            m_sectionBuilder.AddExtranPoint(0.486950086, 0.983191249, 1.11218768);
            m_sectionBuilder.AddExtranPoint(0.000000000, 1.000000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the wide egg. Its single peak of 1 sits at second value 0.588966699.
        /// </summary>
        private IHe7CrossSection CreateEiBreit(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Ei breit (B:H=2:2.5)", "A=3.82 B=2.00 H=2.50 U=7.03");

            m_sectionBuilder.AddExtranPoint(0.000000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.300012859, 0.010681233, 0.116701964);
            m_sectionBuilder.AddExtranPoint(0.421488025, 0.029659064, 0.217600212);
            m_sectionBuilder.AddExtranPoint(0.523767369, 0.054468712, 0.307725368);
            m_sectionBuilder.AddExtranPoint(0.611018472, 0.084223707, 0.392162799);
            m_sectionBuilder.AddExtranPoint(0.686094627, 0.118218252, 0.472216187);
            m_sectionBuilder.AddExtranPoint(0.750811563, 0.155863875, 0.548353549);
            m_sectionBuilder.AddExtranPoint(0.806400828, 0.196652814, 0.62076085);
            m_sectionBuilder.AddExtranPoint(0.853879086, 0.240135633, 0.689470905);
            m_sectionBuilder.AddExtranPoint(0.893882727, 0.2859053, 0.754498674);
            m_sectionBuilder.AddExtranPoint(0.92701115, 0.333587249, 0.815802286);
            m_sectionBuilder.AddExtranPoint(0.953645407, 0.382831207, 0.873344458);
            m_sectionBuilder.AddExtranPoint(0.974077623, 0.433305165, 0.927073725);
            m_sectionBuilder.AddExtranPoint(0.988523804, 0.484690646, 0.976929194);
            m_sectionBuilder.AddExtranPoint(0.997132882, 0.536678742, 1.02284251);
            // The rows above this peak match the upper rows of CreateKreisGestreckt's table to
            // about six decimals, e.g. 0.994951205 here against 0.994951258 there, and 0.979750272
            // against 0.979750378.
            m_sectionBuilder.AddExtranPoint(1, 0.588966699, 1.06473775);
            m_sectionBuilder.AddExtranPoint(0.994951205, 0.641216105, 1.1024056);
            m_sectionBuilder.AddExtranPoint(0.979750272, 0.692937973, 1.13514757);
            m_sectionBuilder.AddExtranPoint(0.953874406, 0.743588507, 1.16215308);
            m_sectionBuilder.AddExtranPoint(0.916447065, 0.792587929, 1.1825661);
            m_sectionBuilder.AddExtranPoint(0.865982272, 0.83929491, 1.1953906);
            m_sectionBuilder.AddExtranPoint(0.799953059, 0.88296627, 1.19932451);
            m_sectionBuilder.AddExtranPoint(0.714095757, 0.922687603, 1.1925011);
            m_sectionBuilder.AddExtranPoint(0.599923898, 0.957227255, 1.17169446);
            m_sectionBuilder.AddExtranPoint(0.435807639, 0.984641956, 1.12954345);
            m_sectionBuilder.AddExtranPoint(0.000000000, 1.000000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the pressed egg. The first value is 1 only at second value 0.629100523. Its third
        /// value climbs to 1.2448069, higher than in the circle, before returning to 1.
        /// </summary>
        private IHe7CrossSection CreateEiGedrueckt(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Ei Gedrueckt (B:H=2:2)", "A=3.10 B=2.00 H=2.00 U=6.31");

            m_sectionBuilder.AddExtranPoint(0.000000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.282447193, 0.009597556, 0.101697204);
            m_sectionBuilder.AddExtranPoint(0.41888861, 0.027846799, 0.192412162);
            m_sectionBuilder.AddExtranPoint(0.526001741, 0.052314205, 0.279336389);
            m_sectionBuilder.AddExtranPoint(0.614033607, 0.081785871, 0.363260997);
            m_sectionBuilder.AddExtranPoint(0.688038562, 0.11541982, 0.444208378);
            m_sectionBuilder.AddExtranPoint(0.750911902, 0.152573309, 0.522117096);
            m_sectionBuilder.AddExtranPoint(0.804524889, 0.192724753, 0.596901177);
            m_sectionBuilder.AddExtranPoint(0.850190623, 0.235432813, 0.668466108);
            m_sectionBuilder.AddExtranPoint(0.88882865, 0.280311584, 0.736731368);
            m_sectionBuilder.AddExtranPoint(0.921074191, 0.327015588, 0.801630196);
            m_sectionBuilder.AddExtranPoint(0.947396588, 0.375228504, 0.863091906);
            m_sectionBuilder.AddExtranPoint(0.968200521, 0.424656055, 0.921033523);
            m_sectionBuilder.AddExtranPoint(0.983742232, 0.475020114, 0.975381168);
            m_sectionBuilder.AddExtranPoint(0.994205797, 0.526054181, 1.02605526);
            m_sectionBuilder.AddExtranPoint(0.999711771, 0.577499696, 1.07297022);
            // Peak row. The first value approaches 1 from below (0.999711771) and falls away
            // faster above it (0.991790153).
            m_sectionBuilder.AddExtranPoint(1, 0.629100523, 1.11602451);
            m_sectionBuilder.AddExtranPoint(0.991790153, 0.680510181, 1.15475413);
            m_sectionBuilder.AddExtranPoint(0.973850569, 0.731248144, 1.1882006);
            m_sectionBuilder.AddExtranPoint(0.94537469, 0.780793891, 1.21529801);
            m_sectionBuilder.AddExtranPoint(0.904833746, 0.828567842, 1.23475829);
            m_sectionBuilder.AddExtranPoint(0.849475031, 0.873883973, 1.2448069);
            m_sectionBuilder.AddExtranPoint(0.774010911, 0.915858777, 1.24258691);
            m_sectionBuilder.AddExtranPoint(0.66584107, 0.953184033, 1.22213325);
            m_sectionBuilder.AddExtranPoint(0.483682353, 0.983278316, 1.16592128);
            m_sectionBuilder.AddExtranPoint(0.000000000, 1.000000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the dragon section. Its lower rows widen in a straight line: from the third to
        /// the ninth row the first value grows by the same 0.080066 per row, e.g. 0.367409983,
        /// 0.447476056, 0.52754213.
        /// </summary>
        private IHe7CrossSection CreateDrachen(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Drachen (B:H=2:2)", "A=2.92 B=2.00 H=2.00 U=6.13");

            m_sectionBuilder.AddExtranPoint(0.000000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.271357539, 0.010066241, 0.107588144);
            m_sectionBuilder.AddExtranPoint(0.367409983, 0.027758429, 0.206463959);
            m_sectionBuilder.AddExtranPoint(0.447476056, 0.05006263, 0.292113343);
            m_sectionBuilder.AddExtranPoint(0.52754213, 0.0767498, 0.368431759);
            m_sectionBuilder.AddExtranPoint(0.607608204, 0.107819938, 0.439634883);
            m_sectionBuilder.AddExtranPoint(0.687674277, 0.143273044, 0.507731288);
            m_sectionBuilder.AddExtranPoint(0.767740351, 0.183109119, 0.573799672);
            m_sectionBuilder.AddExtranPoint(0.847806425, 0.227328162, 0.638471148);
            m_sectionBuilder.AddExtranPoint(0.914930123, 0.27570133, 0.706581648);
            m_sectionBuilder.AddExtranPoint(0.958954716, 0.327078788, 0.778688281);
            m_sectionBuilder.AddExtranPoint(0.986138371, 0.380387161, 0.849735373);
            m_sectionBuilder.AddExtranPoint(0.999174921, 0.434787247, 0.916994049);
            // Peak row with first value 1. Above it the first values closely follow CreateKreis's
            // upper rows, e.g. 0.993567264 here against 0.993569 there.
            m_sectionBuilder.AddExtranPoint(1, 0.489549973, 0.978555124);
            m_sectionBuilder.AddExtranPoint(0.993567264, 0.54414489, 1.03354088);
            m_sectionBuilder.AddExtranPoint(0.980573203, 0.598209131, 1.08184713);
            m_sectionBuilder.AddExtranPoint(0.96075313, 0.651377107, 1.12332679);
            m_sectionBuilder.AddExtranPoint(0.933685004, 0.703264239, 1.15774828);
            m_sectionBuilder.AddExtranPoint(0.898699984, 0.753456477, 1.18477018);
            m_sectionBuilder.AddExtranPoint(0.85482681, 0.801495731, 1.20391222);
            m_sectionBuilder.AddExtranPoint(0.800613653, 0.846858528, 1.21449013);
            m_sectionBuilder.AddExtranPoint(0.733767751, 0.888920904, 1.21547981);
            m_sectionBuilder.AddExtranPoint(0.650402453, 0.926895257, 1.20523495);
            m_sectionBuilder.AddExtranPoint(0.542972478, 0.959696361, 1.18073639);
            m_sectionBuilder.AddExtranPoint(0.392150821, 0.985575792, 1.13472186);
            m_sectionBuilder.AddExtranPoint(0.000000000, 1.000000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the table described as Maul 2:1.5, used for the HorseShoeDin kind. Its first
        /// value equals 1 in this table's fifth row (counting from 0), at second value 0.322574112,
        /// lower than the 0.373170 of the 2:1.66 table.
        /// </summary>
        private IHe7CrossSection CreateMaul2_15(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Maul (B:H=2:1.5)", "A=2.37 B=2.00 H=1.50 U=5.60");

            m_sectionBuilder.AddExtranPoint(0.000000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.486457339, 0.016404727, 0.093576304);
            m_sectionBuilder.AddExtranPoint(0.682708253, 0.046193493, 0.185844838);
            m_sectionBuilder.AddExtranPoint(0.82087539, 0.084403862, 0.279119417);
            m_sectionBuilder.AddExtranPoint(0.895681981, 0.127860663, 0.379735243);
            m_sectionBuilder.AddExtranPoint(0.942707735, 0.17430703, 0.47891079);
            m_sectionBuilder.AddExtranPoint(0.973385465, 0.22268766, 0.57385987);
            m_sectionBuilder.AddExtranPoint(0.991899235, 0.272297873, 0.663342393);
            m_sectionBuilder.AddExtranPoint(1, 0.322574112, 0.746473603);
            m_sectionBuilder.AddExtranPoint(0.999760663, 0.373029338, 0.822453619);
            m_sectionBuilder.AddExtranPoint(0.995546669, 0.423365489, 0.891237407);
            m_sectionBuilder.AddExtranPoint(0.98767426, 0.473397019, 0.953206814);
            m_sectionBuilder.AddExtranPoint(0.976049187, 0.522937256, 1.00864367);
            m_sectionBuilder.AddExtranPoint(0.960539959, 0.571793886, 1.0577394);
            m_sectionBuilder.AddExtranPoint(0.940946672, 0.619766363, 1.10060322);
            m_sectionBuilder.AddExtranPoint(0.917016134, 0.666642742, 1.13727264);
            m_sectionBuilder.AddExtranPoint(0.888415746, 0.712195853, 1.16771408);
            m_sectionBuilder.AddExtranPoint(0.854629793, 0.756177871, 1.19179167);
            m_sectionBuilder.AddExtranPoint(0.815056148, 0.79831328, 1.20929568);
            m_sectionBuilder.AddExtranPoint(0.768784822, 0.838288184, 1.21986756);
            m_sectionBuilder.AddExtranPoint(0.714535979, 0.875734233, 1.22297007);
            m_sectionBuilder.AddExtranPoint(0.650264643, 0.910201656, 1.21772754);
            m_sectionBuilder.AddExtranPoint(0.572662081, 0.941109778, 1.20273098);
            m_sectionBuilder.AddExtranPoint(0.475223572, 0.967641748, 1.17527637);
            m_sectionBuilder.AddExtranPoint(0.341302852, 0.988455696, 1.12871125);
            m_sectionBuilder.AddExtranPoint(0.000000000, 1.000000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the raised horseshoe. Six rows hold the first value at exactly 1, from second
        /// value 0.274434028 to 0.511281366, so unlike the circle variants this flat run is not
        /// centred on 0.5.
        /// </summary>
        private IHe7CrossSection CreateMaulUeberhoeht(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Maul ueberhoeht (B:H=2:2)", "A=3.38 B=2.00 H=2.00 U=6.60");

            m_sectionBuilder.AddExtranPoint(0.000000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.560000538, 0.017755054, 0.103269594);
            m_sectionBuilder.AddExtranPoint(0.782953446, 0.04991263, 0.204787422);
            m_sectionBuilder.AddExtranPoint(0.895071902, 0.090005809, 0.315040572);
            m_sectionBuilder.AddExtranPoint(0.953838236, 0.13392812, 0.424012833);
            m_sectionBuilder.AddExtranPoint(0.986402905, 0.179966464, 0.526091775);
            m_sectionBuilder.AddExtranPoint(0.99945303, 0.227067798, 0.619251838);
            // Within the flat run the second value grows by about 0.0473695 per row, e.g.
            // 0.274434028 + 0.047369467 = 0.321803495.
            m_sectionBuilder.AddExtranPoint(1, 0.274434028, 0.702029081);
            m_sectionBuilder.AddExtranPoint(1, 0.321803495, 0.775154025);
            m_sectionBuilder.AddExtranPoint(1, 0.369172963, 0.840213113);
            m_sectionBuilder.AddExtranPoint(1, 0.416542431, 0.898471116);
            m_sectionBuilder.AddExtranPoint(1, 0.463911898, 0.950941509);
            m_sectionBuilder.AddExtranPoint(1, 0.511281366, 0.998445931);
            m_sectionBuilder.AddExtranPoint(0.999192772, 0.558643684, 1.04163819);
            m_sectionBuilder.AddExtranPoint(0.992767831, 0.605847033, 1.08065535);
            m_sectionBuilder.AddExtranPoint(0.979791142, 0.652591623, 1.1151888);
            m_sectionBuilder.AddExtranPoint(0.959978533, 0.698561382, 1.14488902);
            m_sectionBuilder.AddExtranPoint(0.93290937, 0.74342378, 1.1693714);
            m_sectionBuilder.AddExtranPoint(0.897964905, 0.786820804, 1.18819413);
            m_sectionBuilder.AddExtranPoint(0.854130283, 0.828356622, 1.20079376);
            m_sectionBuilder.AddExtranPoint(0.79998874, 0.867578449, 1.2064562);
            m_sectionBuilder.AddExtranPoint(0.73317388, 0.903946958, 1.20413806);
            m_sectionBuilder.AddExtranPoint(0.649921379, 0.936781232, 1.19229755);
            m_sectionBuilder.AddExtranPoint(0.542577972, 0.9651431, 1.16806271);
            m_sectionBuilder.AddExtranPoint(0.391872495, 0.987521427, 1.12470878);
            m_sectionBuilder.AddExtranPoint(0.000000000, 1.000000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the pressed horseshoe. A single row reaches first value 1, at second value
        /// 0.416833855.
        /// </summary>
        private IHe7CrossSection CreateMaulGedrueckt(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Maul gedrueckt (B:H=2:1.25)", "A=1.93 B=2.00 H=1.25 U=5.17");

            m_sectionBuilder.AddExtranPoint(0.000000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.444411356, 0.015339277, 0.088489251);
            m_sectionBuilder.AddExtranPoint(0.624511908, 0.043225134, 0.175947332);
            m_sectionBuilder.AddExtranPoint(0.759946039, 0.079108341, 0.262360318);
            m_sectionBuilder.AddExtranPoint(0.849949664, 0.120930191, 0.354142541);
            m_sectionBuilder.AddExtranPoint(0.904479929, 0.16633286, 0.449378425);
            m_sectionBuilder.AddExtranPoint(0.94219459, 0.214080779, 0.542806945);
            m_sectionBuilder.AddExtranPoint(0.968722302, 0.263471673, 0.632871492);
            m_sectionBuilder.AddExtranPoint(0.986429169, 0.313997156, 0.718781129);
            m_sectionBuilder.AddExtranPoint(0.996652029, 0.365240948, 0.799907696);
            // Peak row. Its neighbours, 0.996652029 below and 0.996650505 above, are almost equal,
            // so the table is nearly symmetric close to this row.
            m_sectionBuilder.AddExtranPoint(1, 0.416833855, 0.875694533);
            m_sectionBuilder.AddExtranPoint(0.996650505, 0.468426778, 0.945545644);
            m_sectionBuilder.AddExtranPoint(0.986412634, 0.519670612, 1.00875085);
            m_sectionBuilder.AddExtranPoint(0.968683779, 0.570196069, 1.06439077);
            m_sectionBuilder.AddExtranPoint(0.942987206, 0.619593763, 1.11146193);
            m_sectionBuilder.AddExtranPoint(0.912895725, 0.667537787, 1.15085916);
            m_sectionBuilder.AddExtranPoint(0.878941262, 0.713829764, 1.18298088);
            m_sectionBuilder.AddExtranPoint(0.840654318, 0.758258455, 1.20784234);
            m_sectionBuilder.AddExtranPoint(0.797418314, 0.800584697, 1.22534972);
            m_sectionBuilder.AddExtranPoint(0.74834728, 0.84053148, 1.23524821);
            m_sectionBuilder.AddExtranPoint(0.692231305, 0.877768464, 1.23710545);
            m_sectionBuilder.AddExtranPoint(0.627180945, 0.911886288, 1.2301545);
            m_sectionBuilder.AddExtranPoint(0.550006844, 0.942349037, 1.21302648);
            m_sectionBuilder.AddExtranPoint(0.454616375, 0.968392807, 1.18308171);
            m_sectionBuilder.AddExtranPoint(0.325324364, 0.988746446, 1.13363514);
            m_sectionBuilder.AddExtranPoint(0.000000000, 1.000000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the stretched horseshoe. Five rows hold the first value at 1, spanning second
        /// values 0.227885183 to 0.421716134.
        /// </summary>
        private IHe7CrossSection CreateMaulGestreckt(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Maul gestreckt (B:H=2:1.75)", "A=2.89 B=2.00 H=1.75 U=6.14");

            m_sectionBuilder.AddExtranPoint(0.000000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.524324989, 0.016997737, 0.098345061);
            m_sectionBuilder.AddExtranPoint(0.734848012, 0.04782174, 0.195070261);
            m_sectionBuilder.AddExtranPoint(0.887104939, 0.087359473, 0.291384756);
            m_sectionBuilder.AddExtranPoint(0.957630509, 0.132284154, 0.397963472);
            m_sectionBuilder.AddExtranPoint(0.990259154, 0.17958571, 0.502101554);
            // Start of the flat run. Each following row adds about 0.048457738 to the second
            // value, e.g. 0.227885183 becomes 0.276342921.
            m_sectionBuilder.AddExtranPoint(1, 0.227885183, 0.598491169);
            m_sectionBuilder.AddExtranPoint(1, 0.276342921, 0.684745042);
            m_sectionBuilder.AddExtranPoint(1, 0.324800658, 0.761772455);
            m_sectionBuilder.AddExtranPoint(1, 0.373258396, 0.830978662);
            m_sectionBuilder.AddExtranPoint(1, 0.421716134, 0.893497332);
            m_sectionBuilder.AddExtranPoint(0.999772552, 0.470172658, 0.950249628);
            m_sectionBuilder.AddExtranPoint(0.995913868, 0.518545862, 1.00176433);
            m_sectionBuilder.AddExtranPoint(0.987087917, 0.566612144, 1.04807329);
            m_sectionBuilder.AddExtranPoint(0.973160287, 0.61412789, 1.08911225);
            m_sectionBuilder.AddExtranPoint(0.953912156, 0.660840862, 1.12476719);
            m_sectionBuilder.AddExtranPoint(0.929003937, 0.7064855, 1.15486609);
            m_sectionBuilder.AddExtranPoint(0.897974722, 0.750776955, 1.17917369);
            m_sectionBuilder.AddExtranPoint(0.860149344, 0.793403209, 1.19736303);
            m_sectionBuilder.AddExtranPoint(0.814584787, 0.83401375, 1.2089894);
            m_sectionBuilder.AddExtranPoint(0.759905508, 0.872202377, 1.2134301);
            m_sectionBuilder.AddExtranPoint(0.693945995, 0.907478828, 1.20975122);
            m_sectionBuilder.AddExtranPoint(0.613078379, 0.939217011, 1.19645827);
            m_sectionBuilder.AddExtranPoint(0.510251466, 0.966545159, 1.17079113);
            m_sectionBuilder.AddExtranPoint(0.367499626, 0.988044713, 1.12610482);
            m_sectionBuilder.AddExtranPoint(0.000000000, 1.000000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the table described as Maul gestaucht, used for HorseShoePressed_2_1. Its first
        /// value reaches 1 once, at second value 0.460904894. Its third value climbs to 1.28435703,
        /// the highest third value among the horseshoe tables.
        /// </summary>
        private IHe7CrossSection CreateMaulGestaucht(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Maul gestaucht (B:H=2:1)", "A=2.91 B=2.00 H=1.77 U=6.15");

            m_sectionBuilder.AddExtranPoint(0.000000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.488235634, 0.016211902, 0.08133021);
            m_sectionBuilder.AddExtranPoint(0.688144046, 0.045764183, 0.16216052);
            m_sectionBuilder.AddExtranPoint(0.81293975, 0.083659885, 0.249194761);
            m_sectionBuilder.AddExtranPoint(0.87286865, 0.125700235, 0.344328809);
            m_sectionBuilder.AddExtranPoint(0.913827428, 0.170194872, 0.438246123);
            m_sectionBuilder.AddExtranPoint(0.943908865, 0.216438809, 0.529558997);
            m_sectionBuilder.AddExtranPoint(0.966195918, 0.263976529, 0.617719331);
            m_sectionBuilder.AddExtranPoint(0.982243982, 0.312463024, 0.702369381);
            m_sectionBuilder.AddExtranPoint(0.992949126, 0.361612269, 0.783201242);
            m_sectionBuilder.AddExtranPoint(0.998785932, 0.411171255, 0.859920662);
            m_sectionBuilder.AddExtranPoint(1, 0.460904894, 0.932204245);
            m_sectionBuilder.AddExtranPoint(0.99541128, 0.510553993, 0.999521178);
            m_sectionBuilder.AddExtranPoint(0.986751135, 0.559872295, 1.06148984);
            m_sectionBuilder.AddExtranPoint(0.973827421, 0.608654994, 1.11775613);
            m_sectionBuilder.AddExtranPoint(0.956188467, 0.656679963, 1.16782584);
            m_sectionBuilder.AddExtranPoint(0.933153715, 0.703696921, 1.21101397);
            m_sectionBuilder.AddExtranPoint(0.903531987, 0.749410141, 1.2462677);
            m_sectionBuilder.AddExtranPoint(0.865252266, 0.79344636, 1.27186664);
            m_sectionBuilder.AddExtranPoint(0.813843163, 0.835283618, 1.28435703);
            m_sectionBuilder.AddExtranPoint(0.748290516, 0.874168993, 1.28258541);
            m_sectionBuilder.AddExtranPoint(0.674060062, 0.909587754, 1.27064822);
            m_sectionBuilder.AddExtranPoint(0.587837832, 0.941033592, 1.24725265);
            m_sectionBuilder.AddExtranPoint(0.48329008, 0.967772216, 1.20972438);
            m_sectionBuilder.AddExtranPoint(0.344055503, 0.988560556, 1.15096248);
            m_sectionBuilder.AddExtranPoint(0.000000000, 1.000000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the cap section. Ten rows hold the first value at exactly 1.000000000, followed
        /// by one at 0.999999983, before the upper rows narrow again.
        /// </summary>
        private IHe7CrossSection CreateHaube(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Haube (B:H=2:2.5)", "A=4.39 B=2.00 H=2.50 U=7.64");

            m_sectionBuilder.AddExtranPoint(0.000000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.624508673, 0.019065555, 0.114657071);
            m_sectionBuilder.AddExtranPoint(0.870263158, 0.053514033, 0.226933658);
            m_sectionBuilder.AddExtranPoint(0.969760524, 0.095875372, 0.350840137);
            m_sectionBuilder.AddExtranPoint(0.999016212, 0.140906233, 0.468491712);
            // The flat run steps the second value by 0.045567646 per row, e.g. 0.186470253 +
            // 0.045567646 = 0.232037899.
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.186470253, 0.570325161);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.232037899, 0.657079899);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.277605545, 0.731858862);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.323173191, 0.79698168);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.368740837, 0.854205256);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.414308483, 0.904884645);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.459876129, 0.950081735);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.505443775, 0.99064046);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.551011421, 1.02723999);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.596579067, 1.06043307);
            m_sectionBuilder.AddExtranPoint(0.999999983, 0.642146713, 1.09067492);
            // Above the flat run the first values follow CreateKreisGestreckt's upper rows to
            // about six decimals, 0.994950923 here against 0.994951258 there.
            m_sectionBuilder.AddExtranPoint(0.994950923, 0.687636053, 1.11813256);
            m_sectionBuilder.AddExtranPoint(0.9797498, 0.732666096, 1.14215076);
            m_sectionBuilder.AddExtranPoint(0.953873795, 0.776763407, 1.1618887);
            m_sectionBuilder.AddExtranPoint(0.916446367, 0.819423223, 1.17648065);
            m_sectionBuilder.AddExtranPoint(0.86598147, 0.860087191, 1.18494519);
            m_sectionBuilder.AddExtranPoint(0.799952208, 0.898108286, 1.18603187);
            m_sectionBuilder.AddExtranPoint(0.714094943, 0.932690411, 1.17798152);
            m_sectionBuilder.AddExtranPoint(0.599923173, 0.962761266, 1.15779873);
            m_sectionBuilder.AddExtranPoint(0.435807045, 0.986629006, 1.11870502);
            m_sectionBuilder.AddExtranPoint(0.000000000, 1.000000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the parabolic section. Its first value reaches 1 at second value 0.238078604,
        /// then decreases steadily to 0.271387377 in the row before the last.
        /// </summary>
        private IHe7CrossSection CreateParabel(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Parabel (B:H=2:2)", "A=3.00 B=2.00 H=2.00 U=6.28");

            m_sectionBuilder.AddExtranPoint(0.000000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.483660612, 0.017234885, 0.110045732);
            m_sectionBuilder.AddExtranPoint(0.674660476, 0.048358699, 0.217308378);
            m_sectionBuilder.AddExtranPoint(0.814587047, 0.088106398, 0.321753256);
            m_sectionBuilder.AddExtranPoint(0.924153542, 0.13448797, 0.4241956);
            m_sectionBuilder.AddExtranPoint(0.979847339, 0.185316388, 0.532104685);
            // This is the only row equal to 1. The row above has 0.999863002, so the decline after
            // the peak starts slowly.
            m_sectionBuilder.AddExtranPoint(1, 0.238078604, 0.635457485);
            m_sectionBuilder.AddExtranPoint(0.999863002, 0.291280026, 0.727955512);
            m_sectionBuilder.AddExtranPoint(0.995278646, 0.344339489, 0.808984993);
            m_sectionBuilder.AddExtranPoint(0.986996259, 0.397057061, 0.87990968);
            m_sectionBuilder.AddExtranPoint(0.974962818, 0.449234809, 0.941789431);
            m_sectionBuilder.AddExtranPoint(0.959098374, 0.500671291, 0.995441115);
            m_sectionBuilder.AddExtranPoint(0.939286385, 0.551160092, 1.04149631);
            m_sectionBuilder.AddExtranPoint(0.915397125, 0.600488215, 1.0804467);
            m_sectionBuilder.AddExtranPoint(0.88725941, 0.648434226, 1.11267079);
            m_sectionBuilder.AddExtranPoint(0.854662137, 0.694766086, 1.13845579);
            m_sectionBuilder.AddExtranPoint(0.817262723, 0.739238368, 1.15799095);
            m_sectionBuilder.AddExtranPoint(0.774789708, 0.781588912, 1.17142905);
            m_sectionBuilder.AddExtranPoint(0.726730044, 0.821534828, 1.17881829);
            m_sectionBuilder.AddExtranPoint(0.672577766, 0.858766584, 1.18017463);
            m_sectionBuilder.AddExtranPoint(0.611580701, 0.892940585, 1.17541958);
            m_sectionBuilder.AddExtranPoint(0.542778506, 0.923668559, 1.16439763);
            m_sectionBuilder.AddExtranPoint(0.464841162, 0.950502051, 1.14683851);
            m_sectionBuilder.AddExtranPoint(0.375872328, 0.972908036, 1.12231407);
            m_sectionBuilder.AddExtranPoint(0.271387377, 0.990221718, 1.08963362);
            m_sectionBuilder.AddExtranPoint(0.000000000, 1.000000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the rectangle with a horizontal bottom. Every row has first value 1.0 and equal
        /// second and third values, so the table is a straight line. Its description string holds
        /// formulas instead of the fixed A, B, H, U figures the other closed shapes carry.
        /// </summary>
        private IHe7CrossSection CreateRectangular(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Rechteck mit horizontaler Sohle", "A = B*H; Lu = 2*(B + H); rhu = A/Lu");

            // This table starts at first value 1.0 and never leaves it.
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.00000000, 0.00000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.04000000, 0.04000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.08000000, 0.08000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.12000000, 0.12000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.16000000, 0.16000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.20000000, 0.20000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.24000000, 0.24000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.28000000, 0.28000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.32000000, 0.32000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.36000000, 0.36000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.40000000, 0.40000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.44000000, 0.44000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.48000000, 0.48000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.52000000, 0.52000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.56000000, 0.56000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.60000000, 0.60000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.64000000, 0.64000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.68000000, 0.68000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.72000000, 0.72000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.76000000, 0.76000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.80000000, 0.80000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.84000000, 0.84000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.88000000, 0.88000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.92000000, 0.92000000);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.96000000, 0.96000000);
            // The second and third values step by 0.04 per row, so 25 steps of 0.04 take them from
            // 0 to exactly 1.0 in this last row.
            m_sectionBuilder.AddExtranPoint(1.00000000, 1.00000000, 1.00000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the rectangle with a sloped bottom, described as B:H 2:1. The lower nine rows
        /// follow the slope and the remaining seventeen have first value 1.
        /// </summary>
        private IHe7CrossSection CreateRectangularSB21(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Rechteck mit geneigter Sohle (B:H=2:1)", "A=1.67 B=2.00 H=1.00 U=5.44");

            m_sectionBuilder.AddExtranPoint(0.000000000, 0.00000000, 0.000000000);
            // Along the slope the first value grows by 0.12 per row, and the second equals 0.2
            // times its square, e.g. 0.2 × 0.12² = 0.00288 and 0.2 × 0.96² = 0.18432. The third
            // value grows by 0.061947332 per row.
            m_sectionBuilder.AddExtranPoint(0.12000000, 0.00288000, 0.061947332);
            m_sectionBuilder.AddExtranPoint(0.24000000, 0.01152000, 0.123894664);
            m_sectionBuilder.AddExtranPoint(0.36000000, 0.02592000, 0.185841996);
            m_sectionBuilder.AddExtranPoint(0.48000000, 0.04608000, 0.247789328);
            m_sectionBuilder.AddExtranPoint(0.60000000, 0.07200000, 0.30973666);
            m_sectionBuilder.AddExtranPoint(0.72000000, 0.10368000, 0.371683992);
            m_sectionBuilder.AddExtranPoint(0.84000000, 0.14112000, 0.433631323);
            m_sectionBuilder.AddExtranPoint(0.96000000, 0.18432000, 0.495578655);
            // From here the first value stays 1 and the second value steps by 0.048, going from
            // 0.232 to 1.0 in 16 steps (0.232 + 16 × 0.048 = 1.0).
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.23200000, 0.584048812);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.28000000, 0.679729034);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.32800000, 0.768814935);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.37600000, 0.851965531);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.42400000, 0.929754855);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.47200000, 1.00268523);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.52000000, 1.07119812);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.56800000, 1.13568309);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.61600000, 1.1964852);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.66400000, 1.2539112);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.71200000, 1.30823468);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.76000000, 1.35970046);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.80800000, 1.40852825);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.85600000, 1.45491581);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.90400000, 1.49904161);
            m_sectionBuilder.AddExtranPoint(1.00000000, 0.95200000, 1.54106712);
            // The third value, which passes 1.5 in the rows above, is 1.0 in this final row, as in
            // every sloped-bottom table here.
            m_sectionBuilder.AddExtranPoint(1.00000000, 1.00000000, 1.00000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the sloped-bottom rectangle described as B:H 1:1. Only five rows lie on the slope
        /// before the first value reaches 1.
        /// </summary>
        private IHe7CrossSection CreateRectangularSB11(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Rechteck mit geneigter Sohle (B:H=1:1)", "A=3.67 B=2.00 H=2.00 U=7.44");

            m_sectionBuilder.AddExtranPoint(0.000000000, 0.000000000, 0.000000000);
            // On the slope the first value grows by 0.24 per row and the second equals its square
            // divided by 11, e.g. 0.24² / 11 = 0.005236364 and 0.96² / 11 = 0.083781818.
            m_sectionBuilder.AddExtranPoint(0.240000000, 0.005236364, 0.077014301);
            m_sectionBuilder.AddExtranPoint(0.480000000, 0.020945455, 0.154028602);
            m_sectionBuilder.AddExtranPoint(0.720000000, 0.047127273, 0.231042903);
            m_sectionBuilder.AddExtranPoint(0.960000000, 0.083781818, 0.308057204);
            // From here the second value starts at 1.4 / 11 = 0.127272727 and steps by 0.48 / 11 ≈
            // 0.043636364, reaching 1.0 after 20 steps because (1.4 + 20 × 0.48) / 11 = 1.
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.127272727, 0.422527127);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.170909091, 0.52959125);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.214545455, 0.62328029);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.258181818, 0.70595324);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.301818182, 0.779445147);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.345454545, 0.845204927);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.389090909, 0.904391847);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.432727273, 0.957944464);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.476363636, 1.00663076);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.520000000, 1.05108521);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.563636364, 1.09183659);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.607272727, 1.12932909);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.650909091, 1.16393861);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.694545455, 1.19598536);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.738181818, 1.22574384);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.781818182, 1.25345067);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.825454545, 1.27931097);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.869090909, 1.30350337);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.912727273, 1.3261842);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.956363636, 1.34749082);
            m_sectionBuilder.AddExtranPoint(1.00000000, 1.00000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the sloped-bottom rectangle described as B:H 1:2. The slope takes just three
        /// rows, with first values 0, 0.48 and 0.96.
        /// </summary>
        private IHe7CrossSection CreateRectangularSB12(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Rechteck mit geneigter Sohle (B:H=1:2)", "A=1.92 B=1.00 H=2.00 U=5.72");

            m_sectionBuilder.AddExtranPoint(0.000000000, 0.000000000, 0.000000000);
            // Here the second value is the square of the first divided by 23: 0.48² / 23 =
            // 0.010017391 and 0.96² / 23 = 0.040069565.
            m_sectionBuilder.AddExtranPoint(0.480000000, 0.010017391, 0.113263069);
            m_sectionBuilder.AddExtranPoint(0.960000000, 0.040069565, 0.226526138);
            // The flat part starts at 1.88 / 23 = 0.081739130 and steps by 0.96 / 23 ≈
            // 0.041739130. It reaches 1.0 after 22 steps, since 1.88 + 22 × 0.96 = 23.
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.081739130, 0.389428518);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.123478261, 0.519114175);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.165217391, 0.621511218);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.206956522, 0.704412872);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.248695652, 0.772902794);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.290434783, 0.830438487);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.332173913, 0.879453369);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.373913043, 0.921709789);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.415652174, 0.958515436);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.457391304, 0.990861076);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.499130435, 1.01951107);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.540869565, 1.04506457);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.582608696, 1.06799783);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.624347826, 1.08869421);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.666086957, 1.10746578);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.707826087, 1.12456912);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.749565217, 1.14021714);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.791304348, 1.15458802);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.833043478, 1.16783199);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.874782609, 1.18007659);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.916521739, 1.19143083);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.958260870, 1.20198841);
            m_sectionBuilder.AddExtranPoint(1.000000000, 1.00000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the rectangle whose sloped bottom has a horizontal part, described as B:H 2:1
        /// with b = 0.2B. The first row starts at first value 0.2 rather than 0, matching the b =
        /// 0.2B in its description.
        /// </summary>
        private IHe7CrossSection CreateRectangularSHB2102(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Rechteck mit geneigter und horizontaler Sohle (B:H=2:1, b=0.2B)", "A=1.79 B=2.00 H=1.00 U=5.55");

            // Along the slope the first value rises by 0.12 per row from 0.2 to 0.92. The second
            // value grows by widening steps, 0.011641791 and then 0.017014925.
            m_sectionBuilder.AddExtranPoint(0.200000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.320000000, 0.011641791, 0.09900632);
            m_sectionBuilder.AddExtranPoint(0.440000000, 0.028656716, 0.17565469);
            m_sectionBuilder.AddExtranPoint(0.560000000, 0.051044776, 0.244586415);
            m_sectionBuilder.AddExtranPoint(0.680000000, 0.078805970, 0.309949383);
            m_sectionBuilder.AddExtranPoint(0.800000000, 0.111940299, 0.373370404);
            m_sectionBuilder.AddExtranPoint(0.920000000, 0.150447761, 0.435617944);
            // From here the first value stays 1. The second value starts at 13/67 ≈ 0.194029851
            // and steps by 3/67 ≈ 0.044776119, reaching 1 after 18 steps since 13 + 18 × 3 = 67.
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.194029851, 0.509881652);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.238805970, 0.604656172);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.283582090, 0.692759996);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.328358209, 0.774873457);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.373134328, 0.851587413);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.417910448, 0.923417492);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.462686567, 0.990815692);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.507462687, 1.05417991);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.552238806, 1.11386178);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.597014925, 1.17017324);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.641791045, 1.22339196);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.686567164, 1.27376591);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.731343284, 1.32151725);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.776119403, 1.3668456);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.820895522, 1.40993082);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.865671642, 1.45093539);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.910447761, 1.49000647);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.955223881, 1.52727767);
            m_sectionBuilder.AddExtranPoint(1.000000000, 1.00000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Same layout, described as B:H 1:1 with b = 0.2B. The first value starts at 0.2 and
        /// climbs by 0.24 per row to 0.92 before holding at 1.
        /// </summary>
        private IHe7CrossSection CreateRectangularSHB1102(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Rechteck mit geneigter und horizontaler Sohle (B:H=1:1, b=0.2B)", "A=3.79 B=2.00 H=2.00 U=7.55");

            m_sectionBuilder.AddExtranPoint(0.200000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.440000000, 0.013521127, 0.11272846);
            m_sectionBuilder.AddExtranPoint(0.680000000, 0.037183099, 0.198913655);
            m_sectionBuilder.AddExtranPoint(0.920000000, 0.070985915, 0.27956293);
            // The flat run starts at 8/71 ≈ 0.112676056 and steps by 3/71 ≈ 0.042253521, reaching
            // 1 after 21 steps since 8 + 21 × 3 = 71.
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.112676056, 0.388045197);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.154929577, 0.497284138);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.197183099, 0.592614017);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.239436620, 0.676532331);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.281690141, 0.750972416);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.323943662, 0.817454225);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.366197183, 0.877189213);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.408450704, 0.931154820);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.450704225, 0.980148377);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.492957746, 1.02482677);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.535211268, 1.06573603);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.577464789, 1.10333383);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.619718310, 1.13800659);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.661971831, 1.17008287);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.704225352, 1.19984382);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.746478873, 1.22753138);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.788732394, 1.25335493);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.830985915, 1.27749659);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.873239437, 1.30011547);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.915492958, 1.32135126);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.957746479, 1.34132705);
            m_sectionBuilder.AddExtranPoint(1.000000000, 1.00000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Described as B:H 1:2 with b = 0.2B. Only two rows, at first values 0.2 and 0.68, come
        /// before the first row with first value 1.
        /// </summary>
        private IHe7CrossSection CreateRectangularSHB1202(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Rechteck mit geneigter und horizontaler Sohle (B:H=1:2, b=0.2B)", "A=1.95 B=1.00 H=2.00 U=5.78");

            m_sectionBuilder.AddExtranPoint(0.200000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.680000000, 0.018082192, 0.147958904);
            // The flat run starts at 4/73 ≈ 0.054794521 and steps by 3/73 ≈ 0.041095890, reaching
            // 1 after 23 steps since 4 + 23 × 3 = 73.
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.054794521, 0.288641531);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.095890411, 0.440806942);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.136986301, 0.558599434);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.178082192, 0.652483883);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.219178082, 0.729068495);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.260273973, 0.792731574);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.301369863, 0.846488928);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.342465753, 0.892485615);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.383561644, 0.932289045);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.424657534, 0.967071163);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.465753425, 0.997725769);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.506849315, 1.02494642);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.547945205, 1.04927951);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.589041096, 1.07116138);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.630136986, 1.09094465);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.671232877, 1.10891741);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.712328767, 1.12531732);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.753424658, 1.1403422);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.794520548, 1.15415801);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.835616438, 1.16690506);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.876712329, 1.17870274);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.917808219, 1.18965331);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.958904110, 1.19984484);
            m_sectionBuilder.AddExtranPoint(1.000000000, 1.00000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Described as B:H 2:1 with b = 0.4B. The first value starts at 0.4 and rises by 0.12 per
        /// row, reaching 1.0 in five steps.
        /// </summary>
        private IHe7CrossSection CreateRectangularSHB2104(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Rechteck mit geneigter und horizontaler Sohle (B:H=2:1, b=0.4B)", "A=1.79 B=2.00 H=1.00 U=5.55");

            m_sectionBuilder.AddExtranPoint(0.400000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.520000000, 0.019574468, 0.105308161);
            m_sectionBuilder.AddExtranPoint(0.640000000, 0.044255319, 0.191967287);
            m_sectionBuilder.AddExtranPoint(0.760000000, 0.074042553, 0.269056341);
            m_sectionBuilder.AddExtranPoint(0.880000000, 0.108936170, 0.340583857);
            // First value 1 is reached exactly here. The second value starts at 7/47 ≈ 0.148936170
            // and steps by 2/47 ≈ 0.042553191, reaching 1 after 20 steps since 7 + 20 × 2 = 47.
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.148936170, 0.408593945);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.191489362, 0.505741344);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.234042553, 0.595902583);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.276595745, 0.679805099);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.319148936, 0.758078725);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.361702128, 0.831271527);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.404255319, 0.899862656);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.446808511, 0.964272851);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.489361702, 1.02487308);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.531914894, 1.08199167);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.574468085, 1.13592029);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.617021277, 1.18691892);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.659574468, 1.23522002);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.702127660, 1.2810321);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.744680851, 1.32454273);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.787234043, 1.36592108);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.829787234, 1.40532014);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.872340426, 1.44287861);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.914893617, 1.47872253);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.957446809, 1.51296669);
            m_sectionBuilder.AddExtranPoint(1.000000000, 1.00000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Described as B:H 1:1 with b = 0.4B. Two slope rows, at 0.64 and 0.88, follow the
        /// starting 0.4 before the first value reaches 1.
        /// </summary>
        private IHe7CrossSection CreateRectangularSHB1104(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Rechteck mit geneigter und horizontaler Sohle (B:H=1:1, b=0.4B)", "A=3.88 B=2.00 H=2.00 U=7.66");

            m_sectionBuilder.AddExtranPoint(0.400000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.640000000, 0.021443299, 0.125854102);
            m_sectionBuilder.AddExtranPoint(0.880000000, 0.052783505, 0.223287395);
            // The flat run starts at 9/97 ≈ 0.092783505 and steps by 4/97 ≈ 0.041237113, reaching
            // 1 after 22 steps since 9 + 22 × 4 = 97.
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.092783505, 0.331564943);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.134020619, 0.445681457);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.175257732, 0.544983123);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.216494845, 0.632179032);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.257731959, 0.709355702);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.298969072, 0.778146198);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.340206186, 0.839846972);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.381443299, 0.895500338);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.422680412, 0.945953839);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.463917526, 0.991903708);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.505154639, 1.03392719);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.546391753, 1.07250693);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.587628866, 1.10804958);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.628865979, 1.14090018);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.670103093, 1.17135343);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.711340206, 1.19966251);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.752577320, 1.22604618);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.793814433, 1.25069440);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.835051546, 1.27377296);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.876288660, 1.29542717);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.917525773, 1.31578493);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.958762887, 1.33495931);
            m_sectionBuilder.AddExtranPoint(1.000000000, 1.000000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Described as B:H 1:2 with b = 0.4B. A single slope row at 0.88 lies between the starting
        /// 0.4 and the first row at 1.
        /// </summary>
        private IHe7CrossSection CreateRectangularSHB1204(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.DescribeSection("Rechteck mit geneigter und horizontaler Sohle (B:H=1:2, b=0.4B)", "A=1.97 B=1.00 H=2.00 U=5.83");

            m_sectionBuilder.AddExtranPoint(0.400000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.880000000, 0.025989848, 0.167318525);
            // The flat run starts at 13/197 ≈ 0.065989848 and steps by 8/197 ≈ 0.040609137,
            // reaching 1 after 23 steps since 13 + 23 × 8 = 197.
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.065989848, 0.333967638);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.106598985, 0.473718022);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.147208122, 0.583097286);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.187817259, 0.671035620);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.228426396, 0.743274671);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.269035533, 0.803674018);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.309644670, 0.854923922);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.350253807, 0.898956977);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.390862944, 0.937197293);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.431472081, 0.970717413);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.472081218, 1.00034049);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.512690355, 1.02670879);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.553299492, 1.05033080);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.593908629, 1.07161433);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.634517766, 1.09089025);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.675126904, 1.10842982);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.715736041, 1.12445754);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.756345178, 1.13916082);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.796954315, 1.15269730);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.837563452, 1.16520057);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.878172589, 1.17678458);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.918781726, 1.18754712);
            m_sectionBuilder.AddExtranPoint(1.000000000, 0.959390863, 1.19757256);
            m_sectionBuilder.AddExtranPoint(1.000000000, 1.000000000, 1.000000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the open trapezoid. Like CreateHalbschale it calls OpenSection right after
        /// CreateCrossSection and passes no long description.
        /// </summary>
        private IHe7CrossSection CreateTrapezoid(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            // Placed after CreateCrossSection so that Closed is cleared on the new item and not on
            // a previous one.
            m_sectionBuilder.OpenSection();
            m_sectionBuilder.DescribeSection("Trapez (offen)");

            // The first value starts at 0.5 and grows by exactly 0.02 per row, reaching 1.0 after
            // 25 steps (0.5 + 25 × 0.02 = 1.0). The other two columns carry three decimals only.
            m_sectionBuilder.AddExtranPoint(0.500000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.520000000, 0.027000000, 0.083000000);
            m_sectionBuilder.AddExtranPoint(0.540000000, 0.055000000, 0.156000000);
            m_sectionBuilder.AddExtranPoint(0.560000000, 0.085000000, 0.222000000);
            m_sectionBuilder.AddExtranPoint(0.580000000, 0.115000000, 0.282000000);
            m_sectionBuilder.AddExtranPoint(0.600000000, 0.147000000, 0.337000000);
            m_sectionBuilder.AddExtranPoint(0.620000000, 0.179000000, 0.387000000);
            m_sectionBuilder.AddExtranPoint(0.640000000, 0.213000000, 0.435000000);
            m_sectionBuilder.AddExtranPoint(0.660000000, 0.247000000, 0.479000000);
            m_sectionBuilder.AddExtranPoint(0.680000000, 0.283000000, 0.521000000);
            m_sectionBuilder.AddExtranPoint(0.700000000, 0.320000000, 0.561000000);
            m_sectionBuilder.AddExtranPoint(0.720000000, 0.358000000, 0.599000000);
            m_sectionBuilder.AddExtranPoint(0.740000000, 0.397000000, 0.636000000);
            m_sectionBuilder.AddExtranPoint(0.760000000, 0.437000000, 0.671000000);
            m_sectionBuilder.AddExtranPoint(0.780000000, 0.478000000, 0.705000000);
            m_sectionBuilder.AddExtranPoint(0.800000000, 0.520000000, 0.738000000);
            m_sectionBuilder.AddExtranPoint(0.820000000, 0.563000000, 0.770000000);
            m_sectionBuilder.AddExtranPoint(0.840000000, 0.607000000, 0.801000000);
            m_sectionBuilder.AddExtranPoint(0.860000000, 0.653000000, 0.831000000);
            m_sectionBuilder.AddExtranPoint(0.880000000, 0.699000000, 0.860000000);
            m_sectionBuilder.AddExtranPoint(0.900000000, 0.747000000, 0.889000000);
            m_sectionBuilder.AddExtranPoint(0.920000000, 0.795000000, 0.918000000);
            m_sectionBuilder.AddExtranPoint(0.940000000, 0.845000000, 0.946000000);
            m_sectionBuilder.AddExtranPoint(0.960000000, 0.895000000, 0.973000000);
            m_sectionBuilder.AddExtranPoint(0.980000000, 0.947000000, 1.000000000);
            // In this last row the third value drops from 1.000 on the previous row to 0.634,
            // while the first two values both reach 1.0.
            m_sectionBuilder.AddExtranPoint(1.000000000, 1.000000000, 0.634000000);

            return m_sectionBuilder.CrossSection;
        }

        /// <summary>
        /// Builds the open double trapezoid with the same sequence as CreateTrapezoid: a new item,
        /// OpenSection, a name with an empty long description, then the 26 rows.
        /// </summary>
        private IHe7CrossSection CreateDoubleTrapezoid(He7CrossSectionName crossSectionName)
        {
            m_sectionBuilder.CreateCrossSection(crossSectionName);
            m_sectionBuilder.OpenSection();
            m_sectionBuilder.DescribeSection("Doppeltrapez (offen)");

            // The lower rows widen by about 0.018 per row, from 0.222 to 0.436, while the third
            // value rises to 0.610.
            m_sectionBuilder.AddExtranPoint(0.222000000, 0.000000000, 0.000000000);
            m_sectionBuilder.AddExtranPoint(0.240000000, 0.017000000, 0.095000000);
            m_sectionBuilder.AddExtranPoint(0.258000000, 0.035000000, 0.172000000);
            m_sectionBuilder.AddExtranPoint(0.276000000, 0.054000000, 0.236000000);
            m_sectionBuilder.AddExtranPoint(0.293000000, 0.074000000, 0.292000000);
            m_sectionBuilder.AddExtranPoint(0.311000000, 0.096000000, 0.342000000);
            m_sectionBuilder.AddExtranPoint(0.329000000, 0.119000000, 0.388000000);
            m_sectionBuilder.AddExtranPoint(0.347000000, 0.143000000, 0.430000000);
            m_sectionBuilder.AddExtranPoint(0.364000000, 0.169000000, 0.469000000);
            m_sectionBuilder.AddExtranPoint(0.382000000, 0.196000000, 0.507000000);
            m_sectionBuilder.AddExtranPoint(0.400000000, 0.224000000, 0.542000000);
            m_sectionBuilder.AddExtranPoint(0.418000000, 0.253000000, 0.577000000);
            m_sectionBuilder.AddExtranPoint(0.436000000, 0.284000000, 0.610000000);
            // Between the previous row and this one the first value jumps from 0.436 to 0.573 and
            // the third value falls from 0.610 to 0.571. From here the first value grows by about
            // 0.035 to 0.036 per row.
            m_sectionBuilder.AddExtranPoint(0.573000000, 0.320000000, 0.571000000);
            m_sectionBuilder.AddExtranPoint(0.609000000, 0.363000000, 0.611000000);
            m_sectionBuilder.AddExtranPoint(0.644000000, 0.408000000, 0.650000000);
            m_sectionBuilder.AddExtranPoint(0.680000000, 0.456000000, 0.689000000);
            m_sectionBuilder.AddExtranPoint(0.716000000, 0.506000000, 0.728000000);
            m_sectionBuilder.AddExtranPoint(0.751000000, 0.559000000, 0.767000000);
            m_sectionBuilder.AddExtranPoint(0.787000000, 0.614000000, 0.806000000);
            m_sectionBuilder.AddExtranPoint(0.822000000, 0.672000000, 0.845000000);
            m_sectionBuilder.AddExtranPoint(0.858000000, 0.733000000, 0.884000000);
            m_sectionBuilder.AddExtranPoint(0.893000000, 0.796000000, 0.923000000);
            m_sectionBuilder.AddExtranPoint(0.929000000, 0.861000000, 0.961000000);
            m_sectionBuilder.AddExtranPoint(0.964000000, 0.929000000, 1.000000000);
            // As in CreateTrapezoid, the last row pairs first and second values of 1.0 with a
            // third value below the previous row's 1.0, here 0.614.
            m_sectionBuilder.AddExtranPoint(1.000000000, 1.000000000, 0.614000000);

            return m_sectionBuilder.CrossSection;
        }
        
        /// <summary>
        /// Wraps the steps for filling one special cross section. It keeps the section under
        /// construction in CrossSection, and every other method writes into that section.
        /// CreateCrossSection must therefore run first; until it does, CrossSection is null or
        /// still the previous section.
        /// </summary>
        private class PredefinedSectionBuilder
        {
            /// <summary>
            /// Set by the factory's constructor. CreateCrossSection reads it each time to reach the
            /// Special gallery.
            /// </summary>
            public He7CrossSectionWorkspace Workspace { get; set; }
            /// <summary>
            /// The section currently being built, replaced by each CreateCrossSection call. It is
            /// typed as He7CrossSection, CreateCrossSection stores a He7SpecialCrossSection in it,
            /// and the factory hands it out as IHe7CrossSection.
            /// </summary>
            public He7CrossSection CrossSection { get; set; }

            /// <summary>
            /// Starts a new section by asking the workspace's Special gallery for a new item and
            /// keeping it as CrossSection. The builder drops its reference to the previous section
            /// but does not otherwise touch it.
            /// </summary>
            public void CreateCrossSection(He7CrossSectionName crossSectionName)
            {
                // Indexes the workspace by CrossSectionClassType.Special. A null Workspace throws
                // NullReferenceException here.
                var gallery = Workspace[CrossSectionClassType.Special];
                // The cast throws InvalidCastException if the gallery returns an item of another
                // type. A null item passes the cast, and the next builder call then throws
                // instead.
                CrossSection = (He7SpecialCrossSection) gallery.CreateNewItem();   
            }
            
            /// <summary>
            /// Marks the current section as open by setting Closed to false. Sections built without
            /// this call keep whatever Closed value the new gallery item starts with.
            /// </summary>
            public void OpenSection()
            {
                CrossSection.Closed = false;
            }
            
            /// <summary>
            /// Names the current section. AssignId receives the display name first, then the
            /// description string is stored as LongDescription without any check.
            /// </summary>
            public void DescribeSection(string name, string description)
            {
                CrossSection.AssignId(name);
                CrossSection.LongDescription = description;
            }
            
            /// <summary>
            /// Overload for sections with no long description. It forwards an empty string, so
            /// LongDescription is still assigned on this path.
            /// </summary>
            public void DescribeSection(string name)
            {
                DescribeSection(name, string.Empty);
            }
            
            /// <summary>
            /// Appends one row to the current section's table. Rows are added in call order, so the
            /// literal order in each Create method is the table order.
            /// </summary>
            public void AddExtranPoint(double x, double y, double z)
            {
                // The section itself builds the point from x and y, and the point is then added to
                // TableValues. This needs a section from CreateCrossSection already in place.
                CrossSection.TableValues.AddValue(CrossSection.CreateNewTabularPoint(x, y));
            }            
        }
    }
}
