// Stand-in for DevExpress.Utils.AppearanceObject with its Options.UseTextOptions and TextOptions.HAlignment.
using System;

namespace DevExpress.Utils
{
    public class AppearanceObject
    {
        /// <summary>
        /// DevExpress also has a parameterless constructor; this stub needs a callback, run
        /// whenever UseTextOptions or HAlignment is set.
        /// </summary>
        public AppearanceObject(Action changed)
        {
            Options = new AppearanceOptions(changed);
            TextOptions = new TextOptions(changed);
        }

        public AppearanceOptions Options { get; }

        public TextOptions TextOptions { get; }
    }

    public class AppearanceOptions
    {
        private readonly Action changed;
        private bool useTextOptions;

        public AppearanceOptions(Action changed)
        {
            this.changed = changed;
        }

        public bool UseTextOptions
        {
            get { return useTextOptions; }
            set { useTextOptions = value; changed?.Invoke(); }
        }
    }

    public class TextOptions
    {
        private readonly Action changed;
        private HorzAlignment hAlignment;

        public TextOptions(Action changed)
        {
            this.changed = changed;
        }

        public HorzAlignment HAlignment
        {
            get { return hAlignment; }
            set { hAlignment = value; changed?.Invoke(); }
        }
    }
}
