using System.Linq;

namespace Quadaria.Exporters.Ifc
{
    internal sealed partial class IfcImportBuilder
    {
        /// <summary>
        /// Emits a warning only the first time its key is seen.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="message"></param>
        private void WarnOnce(string key, string message)
        {
            if (_warned.Add(key))
                AddWarning(message);
        }

        /// <summary>
        /// Warns once per context and type about an unsupported representation.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="typeName"></param>
        private void WarnUnsupportedRepresentation(string context, string typeName)
        {
            WarnOnce("rep:" + context + ":" + typeName,
                $"{LogPrefix}: {context} representation \"{typeName}\" is not supported; affected elements were skipped.");
        }

        /// <summary>
        /// Makes an element identifier valid for Quadaria: '/' becomes '_', leading '&amp;' are removed and
        /// purely numeric identifiers get the prefix "IFC_". Renames are reported once.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private string SanitizeId(string id)
        {
            if (string.IsNullOrEmpty(id))
                return string.Empty;

            // Only leading '&' characters are removed. Example: "&12/3" becomes "12_3", while
            // "123" becomes "IFC_123".
            string sanitized = id.Replace('/', '_').TrimStart('&');
            if (sanitized.Length == 0 || sanitized.All(char.IsDigit))
                sanitized = "IFC_" + sanitized;

            // Each original id is reported once, when it changed.
            if (sanitized != id)
                WarnOnce("id:" + id,
                    $"{LogPrefix}: element identifier \"{id}\" was renamed to \"{sanitized}\" to satisfy Quadaria's id rules.");

            return sanitized;
        }
    }
}
