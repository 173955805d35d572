/*
 * Weather event kinds numbered from 1, so the default value 0 names none.
 */
namespace SyreTo.Models
{
    public enum WeatherEventType
    {
        Hail = 1,
        Flood = 2,
        Wind = 3,
        Tornado = 4,
        Rain = 5
    }
}
