/*
 * Hides the mouse cursor when executed; unlike most actions here, it is not marked as runnable in
 * the editor.
 */
namespace GameFlow
{
    using UnityEngine;

    [Help("es", "Oculta el puntero del ratón.")]
    [Help("en", "Hides the mouse cursor.")]
    [AddComponentMenu("GameFlow/Actions/Hide Mouse Cursor")]
    public class HideMouseCursor : Action
    {
        public override void Execute()
        {
            Cursor.visible = false;
        }
    }
}
