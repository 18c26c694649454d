/*
 * Assigns Platform.type from the PlatformType read through _typeVar, given the serialized _type;
 * no reset step exists, so _type starts at its enum default.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Sets the runtime platform type.")]
    [Help("es", "Establece el tipo de plataforma de ejecución.")]
    [AddComponentMenu("GameFlow/Actions/Set Platform Type")]
    public class SetPlatformType : Action
    {
        [SerializeField] PlatformType _type;
        [SerializeField] Variable _typeVar;

        public override void Execute()
        {
            Platform.type = (PlatformType)_typeVar.GetValue(_type);
        }
    }
}
