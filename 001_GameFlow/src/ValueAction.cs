/*
 * Holds one value per supported type for actions that need a configurable value, plus an optional
 * Variable in _valueVar. Each typed property passes its stored field to _valueVar.GetValue as the
 * fallback. OnReset fills every field from virtual default methods, which subclasses override for
 * the type they use. Without a variable, a color is assembled from four int components, each with
 * its own optional variable.
 */
using UnityEngine;

namespace GameFlow
{
    public abstract class ValueAction : Action
    {
        #region SERIALIZED_FIELDS

        [SerializeField]
        private string _stringValue;
        [SerializeField]
        private int _intValue;
        [SerializeField]
        private float _floatValue;
        [SerializeField]
        private bool _boolValue;
        [SerializeField]
        private Rect _rectValue;
        [SerializeField]
        private Vector2 _vector2Value;
        [SerializeField]
        private Vector3 _vector3Value;
        [SerializeField]
        private Color _colorValue;
        /// <summary>
        /// These int color components, each replaceable by its paired variable, are used only when
        /// _valueVar is null.
        /// </summary>
        [SerializeField]
        private int _r = 0;
        [SerializeField]
        private Variable _rVar = null;
        [SerializeField]
        private int _g = 0;
        [SerializeField]
        private Variable _gVar = null;
        [SerializeField]
        private int _b = 0;
        [SerializeField]
        private Variable _bVar = null;
        [SerializeField]
        private int _a = 0;
        [SerializeField]
        private Variable _aVar = null;
        [SerializeField]
        private Object _objectValue;
        [SerializeField]
        private int _enumIntValue;
        [SerializeField]
        private Variable _valueVar = null;

        #endregion


        #region PUBLIC PROPERTIES

        public string stringValue{ get{ return _valueVar.GetValue(_stringValue); } }

        public int intValue{ get{ return _valueVar.GetValue(_intValue); } }

        public float floatValue{ get{ return _valueVar.GetValue(_floatValue); } }

        public bool boolValue{ get{ return _valueVar.GetValue(_boolValue); } }

        public Rect rectValue{ get{ return _valueVar.GetValue(_rectValue); } }

        public Vector2 vector2Value{ get{ return _valueVar.GetValue(_vector2Value); } }

        public Vector3 vector3Value{ get{ return _valueVar.GetValue(_vector3Value); } }

        /// <summary>
        /// With no _valueVar, the color is built by ColorUtils.CreateColor from r, g, b and a
        /// rather than from _colorValue. _colorValue is only the fallback passed to a set variable.
        /// </summary>
        public Color colorValue{ get{ return _valueVar != null ? _valueVar.GetValue(_colorValue) : ColorUtils.CreateColor(this.r, this.g, this.b, this.a); } }

        protected int r{ get{ return _rVar.GetValue(_r); } }
        protected int g{ get{ return _gVar.GetValue(_g); } }
        protected int b{ get{ return _bVar.GetValue(_b); } }
        protected int a{ get{ return _aVar.GetValue(_a); } }

        public Object objectValue{ get{ return _valueVar.GetValue(_objectValue); } }
        /// <summary>
        /// A variable's enumValue is converted with Convert.ToInt32, which yields the enum's
        /// underlying number; without a variable, the stored integer is returned.
        /// </summary>
        public int enumIntValue{ get{ return _valueVar != null ? System.Convert.ToInt32(_valueVar.enumValue) : _enumIntValue; } }

        public Variable valueVar{ get{ return _valueVar; } }
        
        #endregion


        #region PROTECTED METHODS

        protected override void OnReset()
        {
            _stringValue = GetDefaultStringValue();
            // Every typed field is reset, not just the one a subclass uses, so switching types
            // later starts from that type's default.
            _intValue = GetDefaultIntValue();
            _floatValue = GetDefaultFloatValue();
            _boolValue = GetDefaultBoolValue();
            _vector2Value = GetDefaultVector2Value();
            _vector3Value = GetDefaultVector3Value();
            _rectValue = GetDefaultRectValue();
            _colorValue = GetDefaultColorValue();
            _objectValue = GetDefaultObjectValue();
            // The default enum is stored as its integer value, since the serialized field is an
            // int.
            _enumIntValue = System.Convert.ToInt32(GetDefaultEnumValue());
        }

        protected virtual string GetDefaultStringValue(){ return string.Empty; }

        protected virtual int GetDefaultIntValue(){ return 0; }

        protected virtual float GetDefaultFloatValue(){ return 0f; }

        protected virtual bool GetDefaultBoolValue(){ return false; }

        protected virtual Vector2 GetDefaultVector2Value(){ return Vector2.zero; }

        protected virtual Vector3 GetDefaultVector3Value(){ return Vector3.zero; }

        protected virtual Rect GetDefaultRectValue(){ return RectExt.zero; }

        protected virtual Color GetDefaultColorValue(){ return Color.black; }

        protected virtual Object GetDefaultObjectValue(){ return null; }

        protected virtual System.Enum GetDefaultEnumValue(){ return None.None; }

        public DataType GetDataType(DataType defaultDataType)
        {
            // A set variable decides the data type; otherwise the caller's default is returned.
            return _valueVar != null ? _valueVar.dataType : defaultDataType;
        }

        #endregion
    }
}
