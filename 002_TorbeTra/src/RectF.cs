namespace TorbeTra
{
    /// <summary>A rectangle as fractions (0..1) of the view, so it scales to any view size.</summary>
    public class RectF
    {
        public RectF(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public float X { get; }

        public float Y { get; }

        public float Width { get; }

        public float Height { get; }

        public float CenterY()
        {
            return Y + Height / 2;
        }
    }
}
