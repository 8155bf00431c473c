/*
 * Flattens a save spec's Details into a SerializableSaveGameDetails marked valid, copying title,
 * subtitle, description and checksum, and storing LastSaved as its ToBinary value so it can be
 * kept as a plain number.
 */
namespace BraraVio.Unity.Runtime.Saves
{
    internal static class SavesUtil
    {
        public static SerializableSaveGameDetails CreateDetails<T>(SaveGameSpec<T> spec)
            where T : struct, ISaveGameStruct
        {
            var details = new SerializableSaveGameDetails
            {
                IsValid = true,
                Title = spec.Details.Title,
                Subtitle = spec.Details.Subtitle,
                Description = spec.Details.Description,
                BinaryLastSaved = spec.Details.LastSaved.ToBinary(),
                Checksum = spec.Details.Checksum
            };

            return details;
        }
    }
}
