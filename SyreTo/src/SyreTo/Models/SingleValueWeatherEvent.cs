using System;
using WelbeBex.Icons.FontAwesome;
using WelbeBex.Xplat;
using WelbeBex.Xplat.UI;

namespace SyreTo.Models
{
    /// <summary>
    /// Event that represents reporting a single value such as size of hail
    /// </summary>
    public class SingleValueWeatherEvent : WeatherEvent
    {
        /// <summary>
        /// The collected value
        /// </summary>
        public float Value;

        /// <summary>
        /// The unit which this value represents
        /// </summary>
        public string Unit;

        /// <summary>
        /// Gets the string representation of the value and unit
        /// </summary>
        /// <returns>The value with unit.</returns>
        public override string FormattedAnswer
        {
            get
            {
                // Always two decimal places and no space before the unit; for example 2.5 with
                // "cm" gives "2.50cm".
                return $"{this.Value:0.00}{this.Unit}";
            }
        }

        /// <summary>
        /// Get the hail weather event
        /// </summary>
        public static SingleValueWeatherEvent HailWeatherEvent
        {
            get
            {
                return new SingleValueWeatherEvent()
                {
                    Type = WeatherEventType.Hail,
                    Question = "How big was the hail?",
                    HighlightColour = Colour.FromString("#911ace"),
                    Icon = Image.FromBundle("add_event_hail"),
                    Unit = "cm"
                };
            }
        }
    }
}
