namespace GameFlow {

using UnityEngine;

/// Rotates the specified object to match the rotation of another object.
[AddComponentMenu("GameFlow/Actions/Rotate To")]
[Help("en", "Rotates the specified object to match the rotation of another object.")]
[Help("es", "Rota el objeto especificado para que encaje con la rotación de otro objeto.")]
public class RotateTo: Rotate {

}

}
