namespace Lanromex.DiagNow.Maui.Data.Enumerations
{
    /// <summary>
    /// Member values follow declaration order from zero, so inserting or reordering members changes
    /// the numbers of later ones.
    /// </summary>
    public enum ZentanixEnviornment
    {
        PROD,
        PROD2
    }

    public enum Theme
    {
        Automatic, // Follow device theme behaviour
        Light,
        Dark
    }

    /// <summary>
    /// UNKNOWN is the last member, so adding a member after it keeps DEALER and AFTERMARKET at
    /// their current numbers.
    /// </summary>
    public enum UserType
    {
        /// <summary>
        /// Represents a dealer user type.
        /// </summary>
        DEALER,
        /// <summary>
        /// Represents a aftermarket user type.
        /// </summary>
        AFTERMARKET,
        /// <summary>
        /// Represents an unknown user type.
        /// </summary>
        UNKNOWN
    }


    #region Unit Enumerations

    /// <summary>
    /// Unit Measurement System
    /// </summary>
    public enum UnitMeasurementSystem
    {
        /// <summary>
        /// Values follow declaration order from zero, so reordering changes stored or compared
        /// numbers.
        /// </summary>
        Metric, SAE, UserDefined
    }

    /// <summary>
    /// Unit of distance
    /// </summary>
    public enum UnitDistance
    {
        Kilometres, Miles
    }

    /// <summary>
    /// Unit of speed
    /// </summary>
    public enum UnitSpeed
    {
        KPH, MPH
    }

    /// <summary>
    /// Unit of speed ratio
    /// </summary>
    public enum UnitSpeedRatio
    {
        RpmKph, RpmMph
    }

    /// <summary>
    /// Unit of torque
    /// </summary>
    public enum UnitTorque
    {
        Nm, Lbft
    }

    /// <summary>
    /// Unit of mass flow
    /// </summary>
    public enum UnitMassFlow
    {
        Gs, Lbs
    }

    /// <summary>
    /// Unit of temperature
    /// </summary>
    public enum UnitTemperature
    {
        Centigrade, Fahrenheit
    }

    /// <summary>
    /// Unit of pressure
    /// </summary>
    public enum UnitPressure
    {
        /// <summary>
        /// This enum has four members, so code that handles pressure units must cover all four, not
        /// only a metric and an imperial pair.
        /// </summary>
        PSI, kPa, Bar, inHg
    }

    /// <summary>
    /// Unit of volume
    /// </summary>
    public enum UnitVolume
    {
        Liter, Quart
    }

    /// <summary>
    /// Unit of volume flow
    /// </summary>
    public enum UnitVolumeFlow
    {
        LitersHour, GallonsHour
    }

    /// <summary>
    /// Unit of mass
    /// </summary>
    public enum UnitMass
    {
        /// <summary>
        /// This enum has three members, so a metric and imperial pair does not cover Oz.
        /// </summary>
        kg, lb, Oz
    }

    /// <summary>
    /// Unit of fuel quantity
    /// </summary>
    public enum UnitFuelQuantity
    {
        MgRev, OzRev
    }

    /// <summary>
    /// Unit of energy
    /// </summary>
    public enum UnitEnergy
    {
        Wh, mJ
    }

    /// <summary>
    /// Unit of Fuel Economy
    /// </summary>
    public enum UnitFuelEconomy
    {
        /// <summary>
        /// Members are on separate lines here but numbered the same way, MPG as zero.
        /// </summary>
        MPG,
        Liters100Km
    }
    #endregion

}
