namespace FOG.Interfaces
{
    public enum FogObjectPropertyType
    {
        Unknown,

        Boolean,

        Short,

        Integer,

        Float,

        Double,

        Date,

        String,

        Domain,

        Field,

        Delegate,

        // Names of the object properties and controls of the network objects for the same values.
        PropertyText = String,
        fogGlobalId = String,
        PropertyDouble = Double,
        fogDoubleType = Double,
        FogScale = Double,
        ProjectUnitValue = Double,
        PropertyBool = Boolean,
        fogBooleanType = Boolean,
        HECalculated = Short,
        FogFeatureByInt = Integer,
        NaturalNumber = Integer,
        BitEnum = Integer,
        DomainDependent = Domain,
        fogEnumerationType = Domain,
        PumpType = Domain,
        OutletType = Domain,
        LookupButtonForPlanningState = Domain,
        Reference = Lookup,

        // Other names the callers use for the same values; Lookup is a value of its own.
        Bit = Boolean,
        Bool = Boolean,
        BOOL = Boolean,
        Logical = Boolean,
        YesNo = Boolean,
        SmallInteger = Short,
        ShortInteger = Short,
        Int16 = Short,
        Long = Integer,
        Int = Integer,
        INT = Integer,
        IntegerValue = Integer,
        LongValue = Integer,
        Single = Float,
        Real = Float,
        DOUBLE = Double,
        DoubleNumber = Double,
        Decimal = Double,
        DateTime = Date,
        DateValue = Date,
        DateTimeValue = Date,
        Varchar = String,
        Text = String,
        StringValue = String,
        SmallText = String,
        Lookup = 11,
        LookUp = Lookup,
        DomainValue = Domain,
        Custom = Delegate
    }
}
