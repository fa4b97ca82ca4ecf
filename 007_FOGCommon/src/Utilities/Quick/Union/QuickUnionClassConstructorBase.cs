/*
 * Base for union constructors: it holds the progress bar and the attribute joining policy, which
 * defaults to All, and turns that policy into the tool keyword.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Common.Utilities.Quick.Union
{
    public abstract class QuickUnionClassConstructorBase
    {
        protected const string RESULT_FEATURE_CLASS_NAME = "union";
        protected const string FID_FIELD_NAME_PATTERN = "FID_{0}";

        protected QuickUnionClassConstructorBase()
        {
            AttributeJoiningPolicy = QuickIntersectionAttributes.All;
        }

        public IFogProgressBar ProgressBar { get; set; }

        public QuickIntersectionAttributes AttributeJoiningPolicy { get; set; }

        protected string GetJoinAttributesValue()
        {
            // All maps to ALL and OnlyOid to ONLY_FID. Any other value throws, so a new policy
            // value needs a case here.
            switch (AttributeJoiningPolicy)
            {
                case QuickIntersectionAttributes.All:
                    return "ALL";
                case QuickIntersectionAttributes.OnlyOid:
                    return "ONLY_FID";
                default:
                    throw new System.Exception("Invalid attribute joining policy");
            }
        }

        public string GetOidFieldName(IFeatureClass originalFeatureClass)
        {
            // Example: a class named roads gives FID_roads.
            return string.Format(FID_FIELD_NAME_PATTERN, GdbUtils.GetFeatureClassName(originalFeatureClass));
        }
    }
}
