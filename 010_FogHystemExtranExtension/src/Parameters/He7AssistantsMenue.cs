/*
 * Builds the assistants menu. The constructor creates one instance of each of twelve assistant
 * commands and sorts them by their own IComparable ordering. It then registers each command by its
 * type in that sorted order. After a group separator it adds two more commands in fixed order.
 */
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Parameters
{
    /// <summary>
    /// Menu for native HystemExtran assistants
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.Parameters.He7AssistantsMenue")]
    [Guid("0da4d450-3a73-458d-a2dd-25247ba71cae")]
    public class He7AssistantsMenue : FogMenu
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public He7AssistantsMenue()
        {
            // The instances are built only so their CompareTo can decide the order, and
            // constructing each one runs its command constructor. The list is typed IComparable,
            // so every entry must implement that interface.
            List<IComparable> auxComparableList = new List<IComparable>()
            {
                new He7RunoffConcentrationAssistantCommand(),
                new He7RunoffParameterAssitantCommand(),
                new He7SoilClassAssistantCommand(),
                new He7CreatePointSourcesAssistantCommand(),
                new He7EvaporationAssistantCommand(),
                new He7FlowPatternAssitantCommand(),
                new He7PipeLossesAssistantCommand(),
                new HeFlatConceptAssistantCommand(),
                new He7DesignRainAssistantCommand(),
                new He7DryWeatherCatchmentAssistantCommand(),
                new He7CatchmentAssistantCommand(),
                new HeRiskClassAssistantCommand()
             };
            // List.Sort uses each element's CompareTo; if a comparison throws, Sort raises
            // InvalidOperationException and the menu constructor fails.
            auxComparableList.Sort();
            foreach (IComparable item in auxComparableList)
            {
                // AddItem receives the type, not the instance, so the sorted object only
                // contributes its position in the menu.
                AddItem(item.GetType());
            }
            // Items added after this separator stay outside the sorted block, in the order written
            // below.
            BeginGroup();
            AddItem(typeof(He7MinimumBoundRunoffConcentrationAssistantCommand));
            AddItem(typeof(He7InflowLimitationAssistantCommand));
            // Only drops the references to the temporary command instances; the menu keeps types,
            // not these objects.
            auxComparableList.Clear();

        }

        /// <summary>
        /// Caption of menu 
        /// </summary>
        public override string Caption
        {
            get { return Resources.ASSISTANTS; }
        }

        /// <summary>
        /// Name of menu
        /// </summary>
        public override string Name
        {
            get { return "AssistantsMenue"; }
        }
    }
}
