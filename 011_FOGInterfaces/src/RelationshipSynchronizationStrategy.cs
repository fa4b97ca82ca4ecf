using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace FOG.Interfaces
{
    /// <summary>
    /// Какого типа стратегия синхронизации с влияющими объектами будет использоваться.
    /// </summary>
    public enum RelationshipSynchronizationStrategy
    {
        /// <summary>
        /// Занулять ссылку на обьект на который указываем в случае изменния или исчезновения
        /// объекта, на который указываем.
        /// </summary>
        [XmlEnum(Name = "SetDestinationReferenceToNull")]
        [EnumMember(Value = "SetDestinationReferenceToNull")]
        SetDestinationReferenceToNull = 0,

        /// <summary>
        /// Удалять If_UpstreamObjectID или But_DownstreamObjectID, в случае исчезновения объекта.
        /// </summary>
        [XmlEnum(Name = "RemoveDestination")]
        [EnumMember(Value = "RemoveDestination")]
        RemoveDestination = 1
    }
}
