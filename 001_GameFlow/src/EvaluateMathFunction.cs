/*
 * Applies one of a fixed set of math functions to one or two float inputs and writes the result to
 * the _output Variable. Each input comes from its Variable or its serialized field. The static
 * Execute holds the calculation, with an optional second value and angle unit, so code can call it
 * without an action instance. Trigonometric results are rounded to a fixed number of decimals,
 * which hides tiny floating-point noise.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Evaluate Math Function")]
    [Help("en", "Evaluates the selected mathematical function.")]
    [Help("es", "Evalúa la función matemática elegida.")]
    public class EvaluateMathFunction
        : Action, IExecutableInEditor
    {
        /// <summary>
        /// Applies only to the trigonometric cases: degrees convert the input of Sin, Cos and Tan
        /// and the output of Acos, Asin, Atan and Atan2.
        /// </summary>
        public enum AngleUnit
        {
            Radians,
            Degrees,
        }

        public enum Function
        {
            Abs,
            Acos,
            Asin,
            Atan,
            Atan2,
            Ceil,
            Cos,
            Exp,
            Floor,
            Log,
            Max,
            Min,
            Pow,
            Round,
            Sign,
            Sin,
            Sqrt,
            Tan
        }

        [SerializeField]
        private Function _function;

        [SerializeField]
        private float _value1;

        [SerializeField]
        private Variable _value1Var;

        /// <summary>
        /// Read only by Atan2, Log, Max, Min and Pow.
        /// </summary>
        [SerializeField]
        private float _value2;

        [SerializeField]
        private Variable _value2Var;

        [SerializeField]
        private AngleUnit _angleUnit = AngleUnit.Radians;

        [SerializeField]
        private Variable _output;

        public float value1
        {
            get
            {
                return _value1Var.GetValue(_value1);
            }
        }

        public float value2
        {
            get
            {
                return _value2Var.GetValue(_value2);
            }
        }

        public override void Execute()
        {
            // Without an output Variable nothing is computed.
            if (_output != null)
                _output.SetValue(Execute(_function, value1, value2, _angleUnit));
        }

        public static float Execute(Function function, float value1, float value2 = 0, AngleUnit angleUnit = AngleUnit.Radians)
        {
            switch (function)
            {
                case Function.Abs:
                    return Mathf.Abs(value1);
                case Function.Acos:
                    {
                        // Example: Acos(0) in degrees is 1.5707963 times 57.29578, rounded to 4
                        // decimals, giving 90.
                        float f = (angleUnit == AngleUnit.Radians ? 1 : (Mathf.Rad2Deg));
                        return (float)System.Math.Round(Mathf.Acos(value1) * f, 4);
                    }
                case Function.Asin:
                    {
                        float f = (angleUnit == AngleUnit.Radians ? 1 : (Mathf.Rad2Deg));
                        return (float)System.Math.Round(Mathf.Asin(value1) * f, 4);
                    }
                case Function.Atan:
                    {
                        float f = (angleUnit == AngleUnit.Radians ? 1 : (Mathf.Rad2Deg));
                        return (float)System.Math.Round(Mathf.Atan(value1) * f, 4);
                    }
                case Function.Atan2:
                    {
                        float f = (angleUnit == AngleUnit.Radians ? 1 : (Mathf.Rad2Deg));
                        // value1 is the y and value2 the x argument of Mathf.Atan2; Atan2(1, 1) in
                        // degrees gives 45.
                        return (float)System.Math.Round(Mathf.Atan2(value1, value2) * f, 4);
                    }
                case Function.Ceil:
                    return Mathf.Ceil(value1);
                case Function.Cos:
                    {
                        float f = (angleUnit == AngleUnit.Radians ? 1 : (Mathf.Deg2Rad));
                        // Rounding to 6 decimals turns Cos of 90 degrees, a float near -4e-8, into
                        // 0.
                        return (float)System.Math.Round(Mathf.Cos(value1 * f), 6);
                    }
                case Function.Exp:
                    return Mathf.Exp(value1);
                case Function.Floor:
                    return Mathf.Floor(value1);
                case Function.Log:
                    // value2 is the base: Log(8, 2) gives 3.
                    return Mathf.Log(value1, value2);
                case Function.Max:
                    return Mathf.Max(value1, value2);
                case Function.Min:
                    return Mathf.Min(value1, value2);
                case Function.Pow:
                    return Mathf.Pow(value1, value2);
                case Function.Round:
                    return Mathf.Round(value1);
                case Function.Sign:
                    // Mathf.Sign returns 1 for zero, not 0.
                    return Mathf.Sign(value1);
                case Function.Sin:
                    {
                        float f = (angleUnit == AngleUnit.Radians ? 1 : (Mathf.Deg2Rad));
                        return (float)System.Math.Round(Mathf.Sin(value1 * f), 6);
                    }
                case Function.Sqrt:
                    return Mathf.Sqrt(value1);
                case Function.Tan:
                    {
                        float f = (angleUnit == AngleUnit.Radians ? 1 : (Mathf.Deg2Rad));
                        return (float)System.Math.Round(Mathf.Tan(value1 * f), 6);
                    }
            }

            // Reached only for a value outside the enum, which yields 0.
            return 0;
        }
    }
}
