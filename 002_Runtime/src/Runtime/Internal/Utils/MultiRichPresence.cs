/*
 * Fans each rich presence builder call out to every wrapped builder in array order, so one chain
 * can feed several backends.
 */
using System;
using BraraVio.Unity.Runtime.Social;

namespace BraraVio.Unity.Runtime.Internal.Utils
{
    internal class MultiRichPresence: IRichPresence
    {
        private readonly IRichPresence[] _builders;

        /// <summary>
        /// The array is stored as passed. With no builders, every call does nothing and Submit
        /// sends nothing.
        /// </summary>
        public MultiRichPresence(params IRichPresence[] builders)
        {
            this._builders = builders;
        }

        public void Submit()
        {
            foreach (var builder in this._builders)
                builder.Submit();
        }

        public IRichPresence Title(string title)
        {
            foreach (var builder in this._builders)
                builder.Title(title);

            // Returns the composite rather than any inner builder's result, so the next chained
            // call still reaches all of them.
            return this;
        }

        public IRichPresence Description(string description)
        {
            foreach (var builder in this._builders)
                builder.Description(description);

            return this;
        }

        public IRichPresence Icon(string iconId)
        {
            foreach (var builder in this._builders)
                builder.Icon(iconId);

            return this;
        }

        public IRichPresence StartTime(DateTime startTime)
        {
            foreach (var builder in this._builders)
                builder.StartTime(startTime);

            return this;
        }
    }
}
