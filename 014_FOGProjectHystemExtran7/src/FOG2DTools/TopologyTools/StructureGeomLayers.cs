namespace FOG.Project.HystemExtran7.FOG2DTools.TopologyTools
{
    /// <summary>
    /// 2D structure elements the topology tools edit, named as the structure names them.
    /// </summary>
    public enum StructureGeomLayers
    {
        Breaklines
    }
}
