namespace IXTALIA.pel_ver {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Runtime.Serialization.Formatters;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void READCompletedEventHandler(object sender, READCompletedEventArgs e);
    
}
