/*
 * Puts every Rigidbody stored in an object list to sleep, one entry at a time, by reusing
 * Sleep.Execute.
 */
using UnityEngine;

namespace GameFlow {
  [AddComponentMenu ("GameFlow/Actions/Sleep List")]
  [Help ("en",
         "Sleep all objects in the specified @GameFlow{List}.")]
  [Help ("es",
         "Pone en reposo todos los objetos de la @GameFlow{List} especificada.")]
  public class SleepList : ListAction {

    public override void Execute ()
    {
      List list = GetList ();
      // Lists of any other data type are ignored. Entries that are not Rigidbodies become null
      // through the as-cast, and Sleep.Execute skips them.
      if (list != null && list.dataType == DataType.Object) {
        for (int index = 0; index < list.Count; index++) {
          Sleep.Execute (list.GetObjectAt (index) as Rigidbody);
        }
      }
    }
  }
}
