/*
 * A weather event whose answer is one of a fixed list of strings, picked by index; FormattedAnswer
 * turns the picked index into its text. Three static factory properties build ready-made flood,
 * wind and rain events, each with its own question, four answers, highlight colour and bundled
 * icon. Each getter builds a new instance on every read, so changing one returned event doesn't
 * affect the next one handed out.
 */
using System;
using System.Collections.Generic;
using WelbeBex.Icons.FontAwesome;
using WelbeBex.Xplat;
using WelbeBex.Xplat.UI;

namespace SyreTo.Models
{
    /// <summary>
    /// Event that represents when the user selects an item from a multiple choice list
    /// </summary>
    public class MultipleChoiceWeatherEvent : WeatherEvent
    {
        /// <summary>
        /// The selectable answers for this event
        /// </summary>
        public List<string> Answers;

        /// <summary>
        /// The user-selected answer index that this event represents
        /// </summary>
        public int? SelectedAnswerIndex;

        /// <summary>
        /// Based on the selected answers return the formatted answer or empty string
        /// </summary>
        override public string FormattedAnswer
        {
            get
            {
                // The result is the empty string, not null, when nothing is selected or the index
                // is past the end of the list.
                string answerText = "";

                // A null index fails the first check; Answers must be set before this is read. For
                // example, flood with index 3 gives "House or car flooded", while index 4 gives
                // "".
                if (this.SelectedAnswerIndex != null && this.SelectedAnswerIndex < this.Answers.Count)
                {
                    answerText = this.Answers[this.SelectedAnswerIndex.Value];
                }

                return answerText;
            }
        }

        #region Factory Methods

        /// <summary>
        /// Get the flood weather event
        /// </summary>
        public static MultipleChoiceWeatherEvent FloodWeatherEvent
        {
            get
            {
                // Only Type, Question and Answers are set here; location, comment and photo fields
                // keep their defaults until the caller fills them in.
                var floodWeatherEvent = new MultipleChoiceWeatherEvent()
                {
                    Type = WeatherEventType.Flood,
                    Question = "How severe is the flooding?",
                    Answers = new List<string>()
                {
                    "Creek/River overflowing",
                    "Road flooded",
                    "Ground floor of house flooded",
                    "House or car flooded"
                }
                };

                // The colour is parsed from a hex string and the icon is loaded from the bundle by
                // name; these are set after the initializer.
                floodWeatherEvent.HighlightColour = Colour.FromString("#0177ff");
                floodWeatherEvent.Icon = Image.FromBundle("add_event_flood");

                return floodWeatherEvent;
            }
        }

        /// <summary>
        /// Get the wind weather event
        /// </summary>
        public static MultipleChoiceWeatherEvent WindWeatherEvent
        {
            get
            {
                // These answers hold a "\n", so each one carries two lines of text.
                var windEvent = new MultipleChoiceWeatherEvent()
                {
                    Type = WeatherEventType.Wind,
                    Question = "What is the impact?",
                    Answers = new List<string>
                {
                    "Up to 2cm tree limbs broken,\noutdoor items moved",
                    "2-7cm tree limbs broken,\nminor roof damage",
                    "7+cm tree limbs broken,\nmajor roof damage",
                    "Most tree limbs lost,\nBuilding collapse"
                }
                };

                windEvent.HighlightColour = Colour.FromString("#ce771a");
                windEvent.Icon = Image.FromBundle("add_event_wind");

                return windEvent;
            }
        }

        /// <summary>
        /// Get the Rain Weather event
        /// </summary>
        public static MultipleChoiceWeatherEvent RainWeatherEvent
        {
            get
            {
                // Answers run from lightest to heaviest, so a higher index means heavier rain.
                var evt = new MultipleChoiceWeatherEvent()
                {
                    Type = WeatherEventType.Rain,
                    Question = "How heavy is rain?",
                    Answers = new List<string>()
                {
                    "Drizzle",
                    "Light",
                    "Heavy",
                    "Torrential"
                }
                };

                evt.HighlightColour = Colour.FromString("#a91f1f");
                evt.Icon = Image.FromBundle("add_event_rain");

                return evt;
            }
        }

        #endregion
    }
}
