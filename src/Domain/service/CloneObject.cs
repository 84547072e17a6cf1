using System.Collections;
using Newtonsoft.Json;

namespace Domain.service
{
    /// <summary>
    /// Deep copies of an object through its JSON form.
    /// </summary>
    public static class CloneObject<T>
    {
        public static T Clone(T origem) => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(origem));

        /// <summary>
        /// Copies the origin into the instance that destino already holds (a list gets the
        /// origin's items instead of its own), so whoever holds that instance sees the copy.
        /// </summary>
        public static void Clone(T origem, ref T destino)
        {
            if (destino == null)
            {
                destino = Clone(origem);
                return;
            }
            (destino as IList)?.Clear();
            JsonConvert.PopulateObject(JsonConvert.SerializeObject(origem), destino);
        }
    }
}
