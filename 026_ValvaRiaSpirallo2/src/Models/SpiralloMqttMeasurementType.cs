/*
 * Measurement kinds sent over MQTT. The values are explicit and start at one, so no member equals
 * zero.
 */
namespace ValvaRia.Spirallo2.Models
{
    public enum SpiralloMqttMeasurementType
    {
        Laser = 1,
        ToF = 2
    }
}
