using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace NGConfigTabContent
{
    /// <summary>
    /// The picture of a rule card that follows the pointer while the card is dragged to a new
    /// place in the card organiser. LeftOffset/TopOffset are the pointer position in the
    /// adorned panel.
    /// </summary>
    public class DraggedAdornerRuleCard : Adorner
    {
        private readonly Rectangle card;
        private double leftOffset;
        private double topOffset;

        public DraggedAdornerRuleCard(UIElement adornedElement, UIElement dragSource, bool useVisualBrush, double opacity)
            : base(adornedElement)
        {
            // Lets hit tests pass through the card, so the panel underneath still gets the
            // drag-over and drop events.
            IsHitTestVisible = false;
            card = new Rectangle
            {
                Width = dragSource.RenderSize.Width,
                Height = dragSource.RenderSize.Height,
                Opacity = opacity,
                Fill = useVisualBrush ? (Brush)new VisualBrush(dragSource) : Brushes.LightGray
            };
            AddVisualChild(card);
        }

        public double LeftOffset
        {
            get { return leftOffset; }
            // Before the adorner is in an adorner layer, Parent is null and the offset is only
            // stored; it takes effect at the next layer update.
            set { leftOffset = value; UpdatePosition(); }
        }

        public double TopOffset
        {
            get { return topOffset; }
            set { topOffset = value; UpdatePosition(); }
        }

        private void UpdatePosition()
        {
            AdornerLayer layer = Parent as AdornerLayer;
            if (layer != null)
                layer.Update(AdornedElement);
        }

        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            GeneralTransformGroup group = new GeneralTransformGroup();
            group.Children.Add(base.GetDesiredTransform(transform));
            // Centres the card on the pointer: a 200x60 card with the pointer at (300,100) is
            // drawn from (200,70).
            group.Children.Add(new TranslateTransform(leftOffset - card.Width / 2, topOffset - card.Height / 2));
            return group;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            card.Measure(constraint);
            return card.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            card.Arrange(new Rect(finalSize));
            return finalSize;
        }

        /// <summary>
        /// Exactly one visual child, so GetVisualChild ignores the index.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return card;
        }
    }
}
