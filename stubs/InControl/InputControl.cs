// Replacement for the InControl input library, written from this game's callers: one control of a
// device, and a pair of axes.
namespace InControl
{
    /// <summary>
    /// Its device gives it a value once a frame; a press is a value other than 0.
    /// </summary>
    public class InputControl
    {
        private float _value;
        private float _lastValue;

        public float Value { get { return _value; } }
        public bool IsPressed { get { return _value != 0.0f; } }

        /// <summary>
        /// Pressed this frame and not the last.
        /// </summary>
        public bool WasPressed { get { return _value != 0.0f && _lastValue == 0.0f; } }
        public bool WasReleased { get { return _value == 0.0f && _lastValue != 0.0f; } }

        internal void UpdateWithValue(float value)
        {
            _lastValue = _value;
            _value = value;
        }
    }

    public class TwoAxisInputControl
    {
        public float X { get; private set; }
        public float Y { get; private set; }

        internal void UpdateWithAxes(float x, float y)
        {
            X = x;
            Y = y;
        }
    }
}
