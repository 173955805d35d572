/*
 * Holds a titled map point with a weather event type and location, all fixed after construction;
 * only Scale can change afterward.
 */
using System;

namespace SyreTo.Models
{
    public class PointOfInterest
    {
        public string Title { get; private set; }

        public WeatherEventType Type { get; private set; }

        public GeoCoordinate Location { get; private set; }

        public float Scale { get; set; }

        public PointOfInterest(string title, WeatherEventType type, GeoCoordinate location, float scale)
        {
            this.Title = title;
            this.Type = type;
            this.Location = location;
            this.Scale = scale;
        }
    }
}
