/*
 * Holds the current drawing-tool settings (shape tool, line width, pen colour, text font, current
 * number, zoom) and notifies attached observers when some of them change. Only CurrentNo and
 * ZoomValue notify; the other setters just store the value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ScanManage.Model;

namespace ScanManage.Draw
{
    public class DrawToolInfo : IObservable
    {
        /// <summary>
        /// Attach does not check for duplicates, so an observer added twice gets each update twice,
        /// and Detach removes only one copy.
        /// </summary>
        List<IObserver> observers = new List<IObserver>();

        private SelectShapeType _selectTool = SelectShapeType.SELECT;
        private int _lineWidth = 3;
        private int _currentNo;
        private Color _penColor = Color.Black;

        private Font _textFont = new Font("宋体", 12, FontStyle.Regular, GraphicsUnit.Pixel);
        public SelectShapeType SelectTool
        {
            get { return _selectTool; }
            set { _selectTool = value; }
        }

        public int LineWidth
        {
            get { return _lineWidth; }
            set { _lineWidth = value; }
        }

        public int CurrentNo
        {
            get { return _currentNo; }
            // Notifies ComparePanel on every assignment, even when the value is unchanged.
            set
            {
                _currentNo = value;
                this.notiryAll(ModelType.ComparePanel);
            }
        }

        public Color PenColor
        {
            get { return _penColor; }
            set { _penColor = value; }
        }

        public Font TextFont
        {
            get { return _textFont; }
            set { _textFont = value; }
        }

        private int zoomValue = 10;
        public int ZoomValue
        {
            get { return zoomValue; }
            // Each assignment sends two notifications, ComparePanel first and then DrawPanel.
            set
            {
                zoomValue = value;
                notiryAll(ModelType.ComparePanel);
                notiryAll(ModelType.DrawPanel);
            }
        }

        public void Attach(IObserver observer)
        {
            this.observers.Add(observer);
        }

        public void Detach(IObserver observer)
        {
            this.observers.Remove(observer);
        }

        /// <summary>
        /// Calls observers in attach order on the caller's thread; an update that attaches or
        /// detaches an observer changes the list mid-foreach and throws InvalidOperationException.
        /// </summary>
        public void notiryAll(ModelType modelType)
        {
            foreach (IObserver observer in this.observers)
            {
                observer.update(modelType);
            }
        }
    }
}
