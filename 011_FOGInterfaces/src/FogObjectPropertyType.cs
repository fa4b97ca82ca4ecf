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
        Custom = Delegate,
        Numeric = Double,
        eDouble = Double,
        FogDouble = Double,
        RealText = Double,
        BooleanValue = Boolean,
        eBool = Boolean,
        FogBool = Boolean,
        BoolInteger = Boolean,
        CheckBox = Boolean,
        BitFlag = Domain,
        Object = String,
        ObjectName = String,
        Identifier = String,
        IntText = String,
        FogText = Domain,
        FogUnqiueID = String,
        eLinkString = String,
        SHORTSTRING = String,
        PrimaryKey = String,
        NotNullableFileName = String,
        Enum = Domain,
        Enumeration = Domain,
        Selection = Domain,
        ObjectType = Domain,
        Domaincontrol = Domain,
        Type = Domain,
        List = Lookup,
        TableField = Lookup,
        AutoSet = Lookup,
        DomainString = Lookup,
        NaturalField = Lookup,
        ComboBoxLargeTable = Lookup,
        GlobalID = Lookup,
        LookupTableReference = Lookup,
        NaturalKey = Lookup,
        Catchment = Delegate
    }
}
