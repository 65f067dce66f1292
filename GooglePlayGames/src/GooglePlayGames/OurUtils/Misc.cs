/*
 * CopyList empties destList, then appends sourceList's items in order; the same list passed for
 * both ends empty.
 */
using System.Collections.Generic;

namespace GooglePlayGames.OurUtils {
    public class Misc {
        public static void CopyList<T>(List<T> destList, List<T> sourceList) {
            destList.Clear();
            foreach (T item in sourceList) {
                destList.Add(item);
            }
        }
    }
}
