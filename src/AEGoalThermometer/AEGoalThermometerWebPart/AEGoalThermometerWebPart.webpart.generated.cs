namespace AEGoalThermometer.AEGoalThermometerWebPart {
    using System;

    public partial class AEGoalThermometerWebPart {
        
        /// <summary>
        /// litContentCss control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.SharePoint.ProjectExtensions.CodeGenerators.SharePointWebPartCodeGenerator" +
            "", "12.0.0.0")]
        protected global::System.Web.UI.WebControls.Literal litContentCss;
        
        /// <summary>
        /// litContentJs control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.SharePoint.ProjectExtensions.CodeGenerators.SharePointWebPartCodeGenerator" +
            "", "12.0.0.0")]
        protected global::System.Web.UI.WebControls.Literal litContentJs;
        
        /// <summary>
        /// litJsAlerts control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.SharePoint.ProjectExtensions.CodeGenerators.SharePointWebPartCodeGenerator" +
            "", "12.0.0.0")]
        protected global::System.Web.UI.WebControls.Literal litJsAlerts;
        
        /// <summary>
        /// litMainContainer control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.SharePoint.ProjectExtensions.CodeGenerators.SharePointWebPartCodeGenerator" +
            "", "12.0.0.0")]
        protected global::System.Web.UI.WebControls.Literal litMainContainer;
        
        /// <summary>
        /// litVersion control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.SharePoint.ProjectExtensions.CodeGenerators.SharePointWebPartCodeGenerator" +
            "", "12.0.0.0")]
        protected global::System.Web.UI.WebControls.Literal litVersion;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.SharePoint.ProjectExtensions.CodeGenerators.SharePointWebPartCodeGenerator" +
            "", "12.0.0.0")]
        public static implicit operator global::System.Web.UI.TemplateControl(AEGoalThermometerWebPart target) {
            return target == null ? null : target.TemplateControl;
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.SharePoint.ProjectExtensions.CodeGenerators.SharePointWebPartCodeGenerator" +
            "", "12.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private global::System.Web.UI.WebControls.Literal __BuildControllitContentCss() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Literal();
            this.litContentCss = @__ctrl;
            @__ctrl.ID = "litContentCss";
            return @__ctrl;
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.SharePoint.ProjectExtensions.CodeGenerators.SharePointWebPartCodeGenerator" +
            "", "12.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private global::System.Web.UI.WebControls.Literal __BuildControllitContentJs() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Literal();
            this.litContentJs = @__ctrl;
            @__ctrl.ID = "litContentJs";
            return @__ctrl;
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.SharePoint.ProjectExtensions.CodeGenerators.SharePointWebPartCodeGenerator" +
            "", "12.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private global::System.Web.UI.WebControls.Literal __BuildControllitJsAlerts() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Literal();
            this.litJsAlerts = @__ctrl;
            @__ctrl.ID = "litJsAlerts";
            return @__ctrl;
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.SharePoint.ProjectExtensions.CodeGenerators.SharePointWebPartCodeGenerator" +
            "", "12.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private global::System.Web.UI.WebControls.Literal __BuildControllitMainContainer() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Literal();
            this.litMainContainer = @__ctrl;
            @__ctrl.ID = "litMainContainer";
            return @__ctrl;
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.SharePoint.ProjectExtensions.CodeGenerators.SharePointWebPartCodeGenerator" +
            "", "12.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private global::System.Web.UI.WebControls.Literal __BuildControllitVersion() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Literal();
            this.litVersion = @__ctrl;
            @__ctrl.ID = "litVersion";
            return @__ctrl;
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.SharePoint.ProjectExtensions.CodeGenerators.SharePointWebPartCodeGenerator" +
            "", "12.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private void __BuildControlTree(AEGoalThermometerWebPart __ctrl) {
            global::System.Web.UI.WebControls.Literal @__ctrl1 = this.__BuildControllitContentCss();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(@__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
            global::System.Web.UI.WebControls.Literal @__ctrl2 = this.__BuildControllitContentJs();
            __parser.AddParsedSubObject(@__ctrl2);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
            global::System.Web.UI.WebControls.Literal @__ctrl3 = this.__BuildControllitJsAlerts();
            __parser.AddParsedSubObject(@__ctrl3);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
            global::System.Web.UI.WebControls.Literal @__ctrl4 = this.__BuildControllitMainContainer();
            __parser.AddParsedSubObject(@__ctrl4);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<div class=\'aegt-wptooltip aegt-wptooltip-inner\' style=\"display: none;\">\r\n\t" +
                    "<span>Custom Tip</span>\r\n\t<div>Some description here.</div>\r\n\t<a href=\'javas" +
                    "script:;\'>Close</a>\r\n</div>\r\n\r\n"));
            global::System.Web.UI.WebControls.Literal @__ctrl5 = this.__BuildControllitVersion();
            __parser.AddParsedSubObject(@__ctrl5);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.SharePoint.ProjectExtensions.CodeGenerators.SharePointWebPartCodeGenerator" +
            "", "12.0.0.0")]
        private void InitializeControl() {
            this.__BuildControlTree(this);
            this.Load += new global::System.EventHandler(this.Page_Load);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.SharePoint.ProjectExtensions.CodeGenerators.SharePointWebPartCodeGenerator" +
            "", "12.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected virtual object Eval(string expression) {
            return global::System.Web.UI.DataBinder.Eval(this.Page.GetDataItem(), expression);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.SharePoint.ProjectExtensions.CodeGenerators.SharePointWebPartCodeGenerator" +
            "", "12.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        protected virtual string Eval(string expression, string format) {
            return global::System.Web.UI.DataBinder.Eval(this.Page.GetDataItem(), expression, format);
        }
    }
}
