namespace Lanromex.Jalrenor.Data.Zentanix.Models.Vehicle
{
    /// <summary>
    /// JSON schema "type" of the array-valued fragments (WrapperDoc, State, ComplianceDid,
    /// CoordinatedAssemblies); Newtonsoft reads "array" case-insensitively.
    /// </summary>
    public enum SoftwareType
    {
        Array
    }

    /// <summary>
    /// JSON schema "type" of the items of CoordinatedAssemblies ("string").
    /// </summary>
    public enum ConjunctionType
    {
        String
    }

    /// <summary>
    /// The vehicle's fuel type ("fuelType" in the vehicle network reply); its name is sent as the
    /// FUEL_TYPE feature code.
    /// </summary>
    public enum FuelType
    {
        Gasoline,
        Diesel,
        Hybrid,
        Electric
    }
}
