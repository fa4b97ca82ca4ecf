/*
 * Callback signature for a dataset change, identified by a short type code and a guid string.
 */
namespace FOG.Interfaces
{
    public delegate void DatasetChanged(short type, string guid);
}
