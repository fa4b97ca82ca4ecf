namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    using System;

    /// <summary>
    /// The numeric values are stored as a short and must keep matching the TParentClass enum order,
    /// so insert nothing between members.
    /// </summary>
    [Serializable]
    internal enum CrossSectionClassType : short
    {
        //The order of enumeration has to be the same as the XML definition of ENUM "TParentClass": "None", "Special", "OpenWaterChannel"                
        None = 1,
        Original = None, // the table-defined sections, which have no parent class
        Special = 2, //Corresponds to "TRegularTripel"
        OpenWaterChannel = 3
    }
}
