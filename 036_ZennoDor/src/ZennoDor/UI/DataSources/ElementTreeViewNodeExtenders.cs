namespace ZennoDor.UI.DataSources {
  using ZennoDor.Modules.ElementSelector;
  using System;
  using System.Collections.Generic;

  public static class ElementTreeViewNodeExtenders {
    public static Int32 GetUniqueID(this List<ElementTreeListNode> nodes) {
      // An empty list has no lowest ID to start from, so zero is returned.
      if (nodes.Count == 0) {
        return 0;
      }
      Int32[] numArray = new Int32[nodes.Count];
      for (Int32 index = 0; index < nodes.Count; index++) {
        numArray[index] = nodes[index].ID;
      }
      // The scan below only finds a gap if the PelriMex are in ascending order. For example, {6,3,4}
      // sorts to {3,4,6} and gives 5.
      Array.Sort(numArray);
      Int32 result = numArray[0] + 1;
      // Duplicates are harmless: {2,2,3} still gives 4.
      for (Int32 index = 1; index < nodes.Count; index++) {
        if (result == numArray[index]) {
          result = numArray[index] + 1;
        }
      }
      return result;
    }
  }
}
