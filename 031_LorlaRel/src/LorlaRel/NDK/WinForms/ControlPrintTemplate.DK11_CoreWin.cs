/*
 * Lays out a white page panel inside this gray panel, scaled to fit, with two black shadow strips
 * beside it. It also keeps a stacked list of resizable elements whose printer-unit rectangles are
 * converted to screen pixels. Mouse input on the page runs through doMouseDown, doMouseMove and
 * doMouseUp. In creation mode a press adds an element, dragging sizes it and releasing finishes
 * it. Otherwise input goes to the focus control first and then to the other elements from front to
 * back. SetPrinter must supply size, print area and resolution before OnResize can lay out;
 * OnResize then sets SizeRatio, which repositions every element through ApplyBounds and
 * scaleValue. A second class is a button that carries a public TextBox field.
 */
namespace LorlaRel.NDK.WinForms
{
    using System ;

    using System.Drawing ;
    using System.Windows.Forms ;
    using System.ComponentModel ;

    using LorlaRel.NDK;

    /// <summary>
    ///   The control for editing a print template.
    /// </summary>
    [
        ToolboxItem ( false )
    ]
    public class T_ControlPrintTemplate : System.Windows.Forms.Panel
    {
        #region private fields region

        /// <summary>
        /// The white page surface. The constructor wires its MouseDown, MouseMove and MouseUp to
        /// the handlers below, and OnResize sizes and centers it.
        /// </summary>
        internal T_TemplatePanel templatePanel ;
        /// <summary>
        /// Black strips 5 pixels thick that OnResize places along the right and bottom edges of the
        /// page, each offset by 5 pixels.
        /// </summary>
        internal System.Windows.Forms.Panel shadowRight ;
        internal System.Windows.Forms.Panel shadowBottom ;
        /// <summary>
        /// Elements in stacking order: index 0 is the back and the last index is the front, as
        /// MoveElementBack and MoveElementFront show. Hit testing therefore walks the list from the
        /// end.
        /// </summary>
        internal RTL.TList<T_ResizeElement> elements ;
        /// <summary>
        /// Null until SetFocused first creates it; DeleteElement and ClearElements free it.
        /// </summary>
        internal T_FocusControl focusControl ;
        /// <summary>
        /// Page size and print area are in printer units. pageSize defaults to 850 by 1100, but
        /// nothing is laid out while printerPpi is still zero.
        /// </summary>
        internal Point pageSize ;
        internal System.Drawing.Rectangle printArea ;
        /// <summary>
        /// Dots per inch of the printer units; OnResize and scaleValue divide by it.
        /// </summary>
        internal int printerPpi ;
        /// <summary>
        /// creatingElement is set through CreatingElement and makes the next press on the page
        /// start a new element. drawingElement is true from that press to its release, and
        /// newElement is the element being dragged out during that time.
        /// </summary>
        internal bool creatingElement ;
        internal bool drawingElement ;
        /// <summary>
        /// Factor between the page at 96 pixels per inch and the page panel as drawn. OnResize sets
        /// it and scaleValue multiplies by it.
        /// </summary>
        internal double sizeRatio ;
        internal T_ResizeElement newElement ;
        /// <summary>
        /// Delegates behind the three public events; the mouse handlers invoke them directly.
        /// </summary>
        internal System.EventHandler createShapeEvent ;
        internal System.EventHandler addShapeEvent ;
        internal System.EventHandler cancelShapeEvent ;

        #endregion private fields region

        #region   private events region

        /// <summary>
        /// Returns null for an index out of range instead of throwing, and the Elements indexer
        /// passes that behaviour on.
        /// </summary>
        internal T_ResizeElement getElement(
         int _index
        )
        {
            T_ResizeElement res = null ;
            if ( ( ( _index > - 1 ) && ( _index < this.elements.Count ) ) )
                res = this.elements[ _index] ;
            return res ;
        }

        /// <summary>
        /// Stores the ratio first, because ApplyBounds reads it through scaleValue. It then
        /// recomputes each element's pixel bounds from the printer-unit rectangle in its UserData.
        /// If a focus control exists, its stored click position is reset and its resize type set to
        /// center.
        /// </summary>
        internal void setSizeRatio(
           double _ratio
          )
        {
            T_ControlPrintTemplate self = this ;
            this.sizeRatio = _ratio ;
            int i ;
            int last = this.elements.Count - 1 ;
            for ( i = 0 ; i <= last ; i ++ )
            {
                self.ApplyBounds( this.elements[ i], this.elements[ i].UserData.Location.Rectangle) ;
            } 
            if ( object.ReferenceEquals( this.focusControl, null ) == false )
            {
                this.focusControl.ResizeElement.ResetMouseClickPos() ;
                this.focusControl.ResizeType = T_ResizeType.rtCenter ;
            }
        }
        internal void doMouseDown(
          object _sender ,
          MouseEventArgs _e
        )
        {
            T_ControlPrintTemplate self = this ;
            // All three mouse handlers ignore input while __Global.Settings.PreparingViewers is
            // set.
            if ( __Global.Settings.PreparingViewers	)	return	;
            if ( _e.Button == System.Windows.Forms.MouseButtons.Left )
            {
                if ( this.creatingElement == true )
                {
                    // The new element starts at the press point with zero size; doMouseMove grows
                    // it and doMouseUp finishes it. CreateShapeEvent receives the new element as
                    // sender.
                    this.drawingElement = true ;
                    this.newElement = self.AddElement() ;
                    this.newElement.Left = _e.X ;
                    this.newElement.Top = _e.Y ;
                    this.newElement.Width = 0 ;
                    this.newElement.Height = 0 ;
                    if ( object.ReferenceEquals( this.createShapeEvent, null ) == false )                        this.createShapeEvent(
                         this.newElement, new EventArgs()
                        ) ;
                }
                else
                {
                    // Outside creation mode, the focus control gets the first chance at the press.
                    bool handled = false ;
                    if ( object.ReferenceEquals( this.focusControl, null ) == false )
                        this.focusControl.ResolveMouseDown( _e, ref handled ) ;
                    if ( handled == false )
                    {
                        // stop is decremented to -1, so the do-while visits i from Count-1 down to
                        // 0, and the if skips the loop for an empty list. The front element is
                        // tried first. The element the focus control is attached to is skipped,
                        // since the focus control already saw the press. The first element that
                        // reports the press as handled ends the method.
                        int i ;
                        int stop = 0;
                        i = this.elements.Count - 1 ;
                        if ( i >= stop ) { stop--;
                            do
                            {
                                if ( object.ReferenceEquals( this.focusControl == null ? null : this.focusControl.ResizeElement, this.elements[ i]) == false )
                                {
                                    this.elements[ i].ResolveMouseDown( _e, ref handled ) ;
                                    if ( handled == true )
                                        return ;
                                } 
                                i -- ;
                            }
                            while ( !( i == stop ) ) ;
                        }
                    }
                }
            } 
            // Reached unless an element reported the press as handled.
            Internal.LmG.l9zc() ;
        }
        internal void doMouseUp(
          object _sender ,
          MouseEventArgs _e
        )
        {
            if ( __Global.Settings.PreparingViewers	)	return	;
            // Set only by a press in creation mode, so this branch finishes an element started in
            // doMouseDown.
            if ( this.drawingElement == true )
            {
                this.drawingElement = false ;
                this.templatePanel.Cursor = System.Windows.Forms.Cursors.Default;

                // A negative width is made positive and the left edge moved back so the rectangle
                // covers the same area. For example, width -30 at left 100 becomes width 30 at
                // left 70.
                if ( this.newElement.Width < 0 )
                {
                    this.newElement.Width = RTL.__Global.Abs( this.newElement.Width ) ;
                    this.newElement.Left = this.newElement.Left - this.newElement.Width ;
                }
                if ( this.newElement.Height < 0 )
                {
                    this.newElement.Height = RTL.__Global.Abs( this.newElement.Height ) ;
                    this.newElement.Top = this.newElement.Top - this.newElement.Height ;
                }
                // A size under 2 pixels in either direction falls back to 100 by 100. A press and
                // release with no move leaves 0 by 0, so a plain click yields a 100 by 100 element
                // at the press point.
                if ( (this.newElement.Height < 2 ) || ( this.newElement.Width < 2 ))
                {
                    this.newElement.Width = 100 ;
                    this.newElement.Height = 100 ;
                }
                // Creation mode ends after one element, so the flag must be set again for the next
                // one. AddShapeEvent gets the element as sender before it is invalidated and
                // newElement is cleared.
                this.creatingElement = false ;
                if ( object.ReferenceEquals( this.addShapeEvent, null ) == false )                    this.addShapeEvent(
                     this.newElement, new EventArgs()
                    ) ;
                this.newElement.Invalidate();

                this.newElement = null ;
            }
            else
            {
                // Outside a drag, the release goes only to the focus control; elements do not
                // receive it.
                bool handled = false ;
                if ( object.ReferenceEquals( this.focusControl, null ) == false )
                    this.focusControl.ResolveMouseUp(   _e, ref handled ) ;
            }
        }
        internal void doMouseMove(
          object _sender ,
          MouseEventArgs _e
        )
        {
            if ( __Global.Settings.PreparingViewers	)	return	;
            if ( this.creatingElement == true )
            {
                if ( this.drawingElement == true )
                {
                    // The size follows the pointer with a 10-pixel minimum. With a press at x 50,
                    // a pointer at 55 gives width 10 and a pointer at 120 gives 70. Moving left of
                    // or above the start point keeps 10 rather than going negative.
                    if ( ( _e.X - this.newElement.Left ) > 10 )
                        this.newElement.Width = _e.X - this.newElement.Left ;
                    else
                        this.newElement.Width = 10 ;
                    if ( ( _e.Y - this.newElement.Top ) > 10 )
                        this.newElement.Height = _e.Y - this.newElement.Top ;
                    else
                        this.newElement.Height = 10 ;
                    this.newElement.Invalidate();
                }
                else
                {
                    // In creation mode, before the press, only the cursor changes.
                    this.templatePanel.Cursor = System.Windows.Forms.Cursors.Arrow;
                }
            }
            else
            {
                // Outside creation mode, moves go only to the focus control.
                bool handled = false ;
                if ( object.ReferenceEquals( this.focusControl, null ) == false )
                    this.focusControl.ResolveMouseMove(   _e, ref handled ) ;
            }
        }
        #endregion internal events region

        #region protected methods region

        /// <inheritdoc />
        protected override void OnResize(
          EventArgs _e
        )
        {
            T_ControlPrintTemplate self = this ;
            Point screenPage ;Point zero = new Point (
                    ) ;screenPage = zero	;
            // With no page size or printer resolution there is nothing to scale, and going on
            // would divide by zero below.
            if ( ( this.pageSize.X == 0 ) || ( this.pageSize.Y == 0 ) || ( this.printerPpi == 0 ) )
                return ;
            // Printer units become 96-per-inch screen pixels: a page of 850 at 100 ppi gives
            // 850*96/100 = 816 pixels. A printerPpi of zero would divide by zero here, so layout
            // waits until SetPrinter has set it.
            screenPage.X = (int)RTL.__Global.RoundS( (double)(this.pageSize.X * 96) / this.printerPpi ) ;
            screenPage.Y = (int)RTL.__Global.RoundS( (double)(this.pageSize.Y * 96) / this.printerPpi ) ;
            System.Drawing.Rectangle screenArea = RTL.__Global.Rect(
                (int)RTL.__Global.RoundS( (double)(this.printArea.Left * 96) / this.printerPpi ),
                (int)RTL.__Global.RoundS( (double)(this.printArea.Top * 96) / this.printerPpi ),
                (int)RTL.__Global.RoundS( (double)(this.printArea.Right * 96) / this.printerPpi ),
                (int)RTL.__Global.RoundS( (double)(this.printArea.Bottom * 96) / this.printerPpi )
               ) ;
            // The ratio is the smaller of the two fit factors and leaves a 26-pixel margin. For a
            // control of 842 by 1000 and a screen page of 816 by 1056, the factors are 816/816 =
            // 1.0 and 974/1056 ≈ 0.922. The ratio is 0.922, so the page becomes 753 by 974.
            double ratio = RTL.__Global.Min( (double)( this.Width - 26) / screenPage.X, (double)( this.Height - 26) / screenPage.Y ) ;
            this.templatePanel.Width = (int)RTL.__Global.RoundS( screenPage.X * ratio ) ;
            this.templatePanel.Height = (int)RTL.__Global.RoundS( screenPage.Y * ratio ) ;
            // Centers the page. With the same example, Left = (842-753)/2 = 44 by integer division
            // and Top = (1000-974)/2 = 13.
            this.templatePanel.Left = ( this.Width - this.templatePanel.Width) / 2;
            this.templatePanel.Top = ( this.Height - this.templatePanel.Height) / 2 ;

            // The right strip starts 5 pixels below the page top and runs down the right edge. The
            // bottom strip starts 5 pixels right of the page left and runs under the bottom edge.
            this.shadowRight.Width = 5 ;
            this.shadowRight.Height = this.templatePanel.Height - 5 ;
            this.shadowRight.Top = this.templatePanel.Top + 5 ;
            this.shadowRight.Left = this.templatePanel.Left + this.templatePanel.Width ;

            this.shadowBottom.Width = this.templatePanel.Width ;
            this.shadowBottom.Height = 5 ;
            this.shadowBottom.Top = this.templatePanel.Top + this.templatePanel.Height ;
            this.shadowBottom.Left = this.templatePanel.Left + 5 ;

            // The print area, scaled by the same ratio as the page, is passed to the page panel's
            // grid.
            this.templatePanel.UpdateGrid( (int)RTL.__Global.RoundS( screenArea.Left * ratio ),(int)RTL.__Global.RoundS( screenArea.Top * ratio ),(int)RTL.__Global.RoundS( screenArea.Right * ratio ),(int)RTL.__Global.RoundS( screenArea.Bottom * ratio ) ) ;
            // Set last and through the property, so setSizeRatio repositions every element against
            // the new page size.
            self.SizeRatio = ratio ;
        }

        /// <inheritdoc />
        protected override void OnMouseDown(
          MouseEventArgs _e
        )
        {
            base.OnMouseDown(     _e);
            // A press on the gray area around the page in creation mode restores the cursor and
            // raises CancelShapeEvent with this control as sender. creatingElement itself stays
            // set here.
            if ( this.creatingElement == true )
            {
                this.templatePanel.Cursor = System.Windows.Forms.Cursors.Default;
                if ( object.ReferenceEquals( this.cancelShapeEvent, null ) == false )                    this.cancelShapeEvent(
                         this, new EventArgs()
                        ) ;
            } 
        }
        #endregion protected methods region

        #region public methods region

        /// <inheritdoc />
        public T_ControlPrintTemplate()

            : base(
        )
        {
            dz.M7xdy9o0nyDgeRAAAy();
            Internal.gSk.t6mT() ;

            this.Text = "" ;
            this.BackColor = System.Drawing.Color.Gray ;

            // The child panels below start at 1 pixel and are parked at left -10 until OnResize
            // places them.
            this.Size = new System.Drawing.Size( 100, 100 ) ;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None ;

            // Create controls
            shadowRight = new System.Windows.Forms.Panel() ;
            shadowRight.Text = "" ;
            shadowRight.BackColor = System.Drawing.Color.Black ;
            shadowRight.BorderStyle = System.Windows.Forms.BorderStyle.None ;
            shadowRight.Width = 1 ;
            shadowRight.Height = 1 ;
            shadowRight.Left = -10 ;

            this.shadowBottom = new System.Windows.Forms.Panel() ;
            shadowBottom.Text = "" ;
            shadowBottom.BackColor = System.Drawing.Color.Black ;
            shadowBottom.BorderStyle = System.Windows.Forms.BorderStyle.None ;
            shadowBottom.Width = 1 ;
            shadowBottom.Height = 1 ;
            shadowBottom.Left = -10 ;

            this.templatePanel = new T_TemplatePanel() ;
            templatePanel.Text = "" ;
            templatePanel.BackColor = System.Drawing.Color.White ;
            templatePanel.BorderStyle = System.Windows.Forms.BorderStyle.None ;
            templatePanel.Width = 1 ;
            templatePanel.Height = 1 ;
            templatePanel.Left = -10 ;
            // The page panel gets a reference back to this control, and its mouse events are
            // routed to the handlers above.
            templatePanel.ControlParent = this ;
            templatePanel.MouseDown +=new System.Windows.Forms.MouseEventHandler(this.doMouseDown) ;
            templatePanel.MouseMove +=new System.Windows.Forms.MouseEventHandler(this.doMouseMove) ;
            templatePanel.MouseUp +=new System.Windows.Forms.MouseEventHandler(this.doMouseUp) ;

            // Add controls

            this.Controls.Add(shadowBottom);
            this.Controls.Add(shadowRight);
            this.Controls.Add(templatePanel);

            // Init values and fields
            this.pageSize = RTL.__Global.Point( 850, 1100 ) ;
            this.elements = new RTL.TList<T_ResizeElement>() ;
            this.focusControl = null ;
            this.creatingElement = false ;
            this.drawingElement = false ;
            this.sizeRatio = 1.0 ;
        }

        /// <inheritdoc />
        protected override void Dispose(
          bool _disposing
         )
        {
            // FreeObject takes the reference by ref, and whatever it writes back is stored in the
            // field.
            object obj = this.elements ;
            RTL.__Global.FreeObject( ref obj ) ;
            this.elements = (RTL.TList<T_ResizeElement>)obj ;
            base.Dispose(     _disposing);
        }

        /// <summary>
        ///   Invalidate printer templates elements without checking for IsVisible.
        /// </summary>
        public void Repaint(
         )
        {
            // Repaints through the page panel whether or not this control is visible;
            // InvalidateElements is the variant that checks visibility.
            this.templatePanel.Repaint() ;
        }
               
		
        /// <summary>
        ///   Set properties for printer
        /// </summary>
        /// <param name="_pageSize">
        ///   size of printable page
        /// </param>
        /// <param name="_printArea">
        ///   print area offset
        /// </param>
        /// <param name="_ppi">
        ///   printer resolution
        /// </param>
        public void SetPrinter(
          Point _pageSize ,
          System.Drawing.Rectangle _printArea ,
          int _ppi
        )
        {
            // Only stores the values. The page and elements do not change until the next OnResize.
            this.pageSize = _pageSize ;
            this.printArea = _printArea ;
            this.printerPpi = _ppi ;
        }

        /// <summary>
        ///   Set focused element on a specified index
        /// </summary>
        /// <param name="_idx">
        ///   element index
        /// </param>
        public void SetFocused(
          int _idx
        )
        {
            T_ControlPrintTemplate self = this ;
            // An index out of range leaves the focus unchanged but still repaints. The focus
            // control is created on the first valid call and reused afterwards; only its target
            // changes.
            if ( ( ( _idx > - 1 ) && ( _idx < this.elements.Count ) ) )
            {
                if ( object.ReferenceEquals( this.focusControl, null ) == true )
                    this.focusControl = new T_FocusControl() ;
                this.focusControl.ResizeElement = this.elements[ _idx] ;
            }
            self.Repaint() ;
        }

        /// <summary>
        ///   Check if elements is focused
        /// </summary>
        /// <param name="_idx">
        ///   element index
        /// </param>
        public bool IsFocused(
          int _idx
        )
        {
            bool res = false ;
            // Compares by reference. Returns false when there is no focus control or the index is
            // out of range.
            if ( ( object.ReferenceEquals( this.focusControl, null ) == false ) && ( _idx > - 1 ) && ( _idx < this.elements.Count ) && ( object.ReferenceEquals( this.focusControl.ResizeElement, this.elements[ _idx]) == true ) )
                res = true ;
            return res ;
        }

        /// <summary>
        ///   Add an element to a control.
        /// </summary>
        public T_ResizeElement AddElement(
        )
        {
            // The new element has zero bounds and this control as parent. It is appended, so it is
            // the front-most element, and callers set its bounds afterwards, as doMouseDown does.
            T_ResizeElement element = new T_ResizeElement() ;
            element.Left=0 ;
            element.Top=0 ;
            element.Width=0 ;
            element.Height=0 ;
            element.ControlParent = this ;
            this.elements.Add(( element ) );
            return element ;
        }

        /// <summary>
        ///   Remove an element from control.
        /// </summary>
        /// <param name="_idx">
        ///   element index
        /// </param>
        public void DeleteElement(
          int _idx
        )
        {
            T_ControlPrintTemplate self = this ;
            if ( ( ( _idx > - 1 ) && ( _idx < this.elements.Count ) ) )
            {
                // If the focus control targets the element being deleted, it is freed first. The
                // element is then removed from the list before it is freed.
                if ( ( object.ReferenceEquals( this.focusControl, null ) == false ) && ( object.ReferenceEquals( this.focusControl.ResizeElement, this.elements[ _idx]) == true ) )
                {
                    object focusObj;
                    focusObj = this.focusControl ;
                    RTL.__Global.FreeObject( ref focusObj ) ;
                    this.focusControl = (T_FocusControl)focusObj ;
                } 
                T_ResizeElement element = this.elements[ _idx];
                this.elements.RemoveAt( _idx);
                object elementObj;
                elementObj = element ;
                RTL.__Global.FreeObject( ref elementObj ) ;
                element = (T_ResizeElement)elementObj ;
                self.Repaint() ;
            }
        }

        /// <summary>
        ///   Move an Element up.
        /// </summary>
        /// <param name="_idx">
        ///   element index
        /// </param>
        public void MoveElementUp(
          int _idx
        )
        {
            T_ControlPrintTemplate self = this ;
            // Index 0 cannot move. Otherwise the element trades places with the one before it, so
            // index 3 becomes 2.
            if ( ( ( _idx >0 ) && ( _idx < this.elements.Count ) ) )
            {
                T_ResizeElement element = this.elements[ _idx];
                this.elements.RemoveAt( _idx);
                this.elements.Insert(_idx - 1, ( element ));

                self.Repaint() ;
            }
        }

        /// <summary>
        ///   Move an Element down.
        /// </summary>
        /// <param name="_idx">
        ///   element index
        /// </param>
        public void MoveElementDown(
          int _idx
        )
        {
            T_ControlPrintTemplate self = this ;
            // The last element cannot move. Otherwise the element trades places with the one after
            // it, so index 2 becomes 3.
            if ( ( _idx >= 0 ) && ( _idx < this.elements.Count - 1) )
            {
                T_ResizeElement element = this.elements[ _idx];
                this.elements.RemoveAt( _idx);
                this.elements.Insert(_idx + 1, ( element ));

                self.Repaint() ;
            }
        }

        /// <summary>
        ///   Move an Element back.
        /// </summary>
        /// <param name="_idx">
        ///   element index
        /// </param>
        public void MoveElementBack(
          int _idx
        )
        {
            T_ControlPrintTemplate self = this ;
            // Moves the element to index 0 and shifts the elements before it up by one; index 0 is
            // excluded. In A, B, C, moving index 2 gives C, A, B.
            if ( ( ( _idx > 0 ) && ( _idx < this.elements.Count ) ) )
            {
                T_ResizeElement element = this.elements[ _idx];
                this.elements.RemoveAt( _idx);
                this.elements.Insert(0, ( element ));

                self.Repaint() ;
            }
        }

        /// <summary>
        ///   Move an Element to front.
        /// </summary>
        /// <param name="_idx">
        ///   element index
        /// </param>
        public void MoveElementFront(
          int _idx
        )
        {
            T_ControlPrintTemplate self = this ;
            // Moves the element to the end; the last index is excluded. In A, B, C, moving index 0
            // gives B, C, A.
            if ( ( ( _idx >= 0 ) && ( _idx < this.elements.Count - 1) ) )
            {
                T_ResizeElement element = this.elements[ _idx];
                this.elements.RemoveAt( _idx);
                this.elements.Add(( element ));

                self.Repaint() ;
            }
        }

        /// <summary>
        ///   Removes all child elements of a control.
        /// </summary>
        public void ClearElements(
        )
        {
            // Removes index 0 until the list is empty, freeing each element, then frees the focus
            // control. No repaint is triggered here.
            while ( this.elements.Count > 0 )
            {
                T_ResizeElement element = this.elements[ 0];
                this.elements.RemoveAt( 0);
                object obj;
                obj = element ;
                RTL.__Global.FreeObject( ref obj ) ;
                element = (T_ResizeElement)obj ;
            } 
            if ( this.focusControl != null )
            {
                object obj;
                obj = this.focusControl ;
                RTL.__Global.FreeObject( ref obj ) ;
                this.focusControl = (T_FocusControl)obj ;
            }
        }

        /// <summary>
        ///   Forces the control to refresh all templates printer elements.
        /// </summary>
        public void InvalidateElements(
            )
        {
            T_ControlPrintTemplate self = this ;
            // Skips the repaint while the control is hidden.
            if ( Visible!= true )
                return ;
            self.Repaint() ;
        }

        /// <summary>
        ///   Get index of the element.
        /// </summary>
        /// <param name="_element">
        ///   an requested element
        /// </param>
        public int IndexOf(
          T_ResizeElement _element
        )
        {
            int res = this.elements.IndexOf(( _element ));
            return res ;
        }

        /// <summary>
        ///   Get element at on a position.
        /// </summary>
        /// <param name="_x">
        ///   X position
        /// </param>
        /// <param name="_y">
        ///   Y position
        /// </param>
        public T_ResizeElement ElementAtPos(
          int _x ,
          int _y
        )
        {
            // Walks from the front to the back, with the same loop shape as doMouseDown. It
            // returns the first enabled element whose bounds contain the point, with edges
            // inclusive: an element at left 10 with width 20 matches x from 10 to 30. Returns null
            // when nothing matches or the list is empty.
            bool enabled = true ;
            int i ;
            T_ResizeElement element ;
            T_ResizeElement res = null ;
            int stop = 0;

            i = this.elements.Count - 1 ;
            if ( i >= stop ) { stop--;
                do
                {
                    element = this.elements[ i];
                    if ( ( element.Enabled == enabled ) && ( _x >= element.Left ) && ( _x <= element.Left + element.Width ) && ( _y >= element.Top ) && ( _y <= element.Top + element.Height ) )
                    {
                        res = element ;
                        break ;
                    }
                    i -- ;
                }
                while ( !( i == stop ) ) ;
            }
            return res ;
        }

        /// <summary>
        ///   Apply bounds to a selected element.
        /// </summary>
        /// <param name="_element">
        ///   selected element
        /// </param>
        /// <param name="_rect">
        ///   size rectangle
        /// </param>
        public void ApplyBounds(
          T_ResizeElement _element ,
          System.Drawing.Rectangle _rect
        )
        {
            // _rect is in printer units relative to the print area. Each edge is scaled separately
            // and the size is derived from the scaled edges, so elements sharing an edge in
            // printer units meet on the same pixel. At 300 ppi and ratio 0.5, a print-area left of
            // 150 gives offset 24. A rect with left 300 and width 600 then gives left 72, right
            // 168 and width 96.
            int offsetX = this.scaleValue( this.printArea.Left ) ;
            int offsetY = this.scaleValue( this.printArea.Top ) ;
            _element.Left = offsetX +this.scaleValue( _rect.Left) ;
            _element.Top = offsetY + this.scaleValue( _rect.Top) ;
            int right = offsetX + this.scaleValue( _rect.Left + _rect.Width) ;
            int bottom = offsetY + this.scaleValue( _rect.Top + _rect.Height) ;
            _element.Width = right - _element.Left ;
            _element.Height = bottom - _element.Top ;
        }

        /// <summary>
        ///   Move focused element left
        /// </summary>
        public void MoveFocusElementLeft(
        )
        {
            // These four methods do nothing when there is no focus control.
            if ( object.ReferenceEquals( this.focusControl, null ) == false )
                this.focusControl.MoveLeft() ;
        }

        /// <summary>
        ///   Move focused element right
        /// </summary>
        public void MoveFocusElementRight(
        )
        {
            if ( object.ReferenceEquals( this.focusControl, null ) == false )
                this.focusControl.MoveRight() ;
        }

        /// <summary>
        ///   Move focused element up
        /// </summary>
        public void MoveFocusElementUp(
        )
        {
            if ( object.ReferenceEquals( this.focusControl, null ) == false )
                this.focusControl.MoveUp() ;
        }

        /// <summary>
        ///   Move focused element down
        /// </summary>
        public void MoveFocusElementDown(
        )
        {
            if ( object.ReferenceEquals( this.focusControl, null ) == false )
                this.focusControl.MoveDown() ;
        }
        #endregion public methods region

        #region public properties region

        /// <summary>
        ///   Ratio between printer PPI and screen PPI.
        /// </summary>
        public double SizeRatio
        {
            get {
                return sizeRatio ;
            }
            set {
                // Setting goes through setSizeRatio, so all element bounds are recomputed; reading
                // returns the stored value.
                T_ControlPrintTemplate self = this ;
                self.setSizeRatio( value ) ;
            }
        }

        /// <summary>
        ///   Gets or sets whether should create an element.
        /// </summary>
        public bool CreatingElement
        {
            get {
                return creatingElement ;
            }
            set {
                // Only stores the flag; the cursor and events are handled in the mouse handlers.
                this.creatingElement = value ;
            }
        }
        #endregion public properties region

        #region public indexed properties region

        /// <summary>
        ///   Get elements by index.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Elements")]
        public T_ResizeElement this[ int _index]
        {
            get {
                T_ControlPrintTemplate self = this ;
                // Returns null for an index out of range.
                return self.getElement( _index ) ;
            }
        }
        #endregion public indexed properties region

        #region public indexed properties region

        /// <summary>
        ///   Gets focus control.
        /// </summary>
        public T_FocusControl FocusControl
        {
            get {
                return focusControl ;
            }
        }
        #endregion public indexed properties region

        #region public events region

        /// <summary>
        ///   Called after create a new shape.
        /// </summary>
        public event System.EventHandler CreateShapeEvent
        {
            add {
                // CreateShapeEvent and AddShapeEvent are raised with the new element as sender,
                // and CancelShapeEvent with this control as sender.
                this.createShapeEvent += value ;
            }
            remove {
                this.createShapeEvent -= value ;
            }
        }

        /// <summary>
        ///   Called after add a new shape.
        /// </summary>
        public event System.EventHandler AddShapeEvent
        {
            add {
                this.addShapeEvent += value ;
            }
            remove {
                this.addShapeEvent -= value ;
            }
        }

        /// <summary>
        ///   Called after canceling adding a new shape.
        /// </summary>
        public event System.EventHandler CancelShapeEvent
        {
            add {
                this.cancelShapeEvent += value ;
            }
            remove {
                this.cancelShapeEvent -= value ;
            }
        }
        #endregion public events region

        #region private methods region

        internal int scaleValue( int _value ) 
        {
            // Converts printer units to page-panel pixels: value*96/ppi gives 96-per-inch units,
            // then sizeRatio scales them to the panel, and the result is rounded. For example, 600
            // at 300 ppi and ratio 0.5 gives 96.
            int res = (int)RTL.__Global.RoundS( _value * 96 * this.sizeRatio / this.printerPpi ) ;
            return res;
        }
        #endregion private methods region
    }
}
namespace LorlaRel.NDK.WinForms
{
    using System ;
    using System.ComponentModel ;
    using System.Windows.Forms ;

    /// <summary>
    ///   Control which implements custom button with included TextBox.
    /// </summary>
    /// <remarks>
    ///   Used in LorlaRel.NDK.Forms.T_FormPrintElement dialog.
    /// </remarks>
    [
        ToolboxItem ( false )
    ]
    public class T_PathButton : System.Windows.Forms.Button
    {
        #region public field region

        /// <summary>
        ///   Text box attached to the button.
        /// </summary>
        public TextBox TextBox ;
        #endregion public field region

        #region public methods region

        /// <inheritdoc />
        public T_PathButton(
        )

            : base(
        )
        {
            dz.M7xdy9o0nyDgeRAAAy();
            Internal.gSk.t6mT() ;

            // The caption starts empty, and the TextBox field is not assigned by this constructor.
            this.Text = "" ;
        }
        #endregion public methods region
    }
}
