/*
 * Redirects design-time work from a host control to the inner control that the host exposes
 * through ISupportNestedDesigner.GetNestedControl. Initialize must run first: it casts the
 * component, enables design mode on the nested control under its own name, and caches the designer
 * host. Tool creation, parenting, the internal designer and the associated components are then all
 * resolved against that nested control. The host surface itself refuses to parent controls,
 * rejects drag-enter and disables lasso selection, so new content can only land in the nested
 * control.
 */
using System.Collections.Generic;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace MelnoBex.Designers
{
    public class VNestedDesigner : ParentControlDesigner
    {
        IDesignerHost designerHost;  
        ISupportNestedDesigner _control_to_design;
        
        public override bool CanParent(Control control)
        {
            return false;
        }

        protected override IComponent[] CreateToolCore(ToolboxItem tool, int x, int y, int width, int height, bool hasLocation, bool hasSize)
        {
            // The nested control's own designer creates the tool, and null is returned so this
            // designer adds nothing itself; designerHost is null until Initialize has run.
            ParentControlDesigner l_Designer = (ParentControlDesigner)designerHost.GetDesigner(_control_to_design.GetNestedControl());
            InvokeCreateTool(l_Designer, tool);
            return null;
        }
    
        protected override Control GetParentForComponent(IComponent component)
        { 
            return _control_to_design.GetNestedControl(); 
        }

        public override void Initialize(IComponent component)
        { 
            base.Initialize(component); 
            this.AutoResizeHandles = true;
             
            _control_to_design=(ISupportNestedDesigner)component;
            Control ctControl=_control_to_design.GetNestedControl();
            // Without this call the nested control would be a plain child that the designer does
            // not select or edit; its Name becomes its design-time name.
            EnableDesignMode(ctControl, ctControl.Name);
            designerHost=(IDesignerHost)component.Site.GetService(typeof(IDesignerHost));
        }
 
        public override ControlDesigner InternalControlDesigner(int internalControlIndex)
        {
            // Only index 0 is answered, matching the count of 1 from
            // NumberOfInternalControlDesigners; any other index yields null.
            if (internalControlIndex == 0)
                return designerHost.GetDesigner(_control_to_design.GetNestedControl()) as ControlDesigner;
            return null;
        }
 
        public override int NumberOfInternalControlDesigners()
        { 
            return 1; 
        }

        protected override void OnDragEnter(DragEventArgs de)
        { 
            // Setting the effect to None and not calling the base method refuses every drop on the
            // outer surface.
            de.Effect = DragDropEffects.None; 
        }
        
        protected override bool AllowControlLasso
        { 
            get { return false; } 
        }
   
        public override System.Collections.ICollection AssociatedComponents
        {
            get 
            {
                // A new list is built on each read from the nested control's current children, so
                // later additions are not reflected in a list that was obtained earlier.
                List<Control> ctColl=new List<Control>();

                foreach (Control ctControl in _control_to_design.GetNestedControl().Controls)
                    ctColl.Add(ctControl);

                return ctColl; 
            }
        }
    }
}
