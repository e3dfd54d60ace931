namespace Lanromex.Jalrenor.Data.Zentanix.Models.BaseData
{
    /// <summary>
    /// The MML "parameter-set" element has the same shape as the MDL2 one, so it is that class.
    /// </summary>
    public class MmlParameterSet : ParameterSet
    {
    }
}
