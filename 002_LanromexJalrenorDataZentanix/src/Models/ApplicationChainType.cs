using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:lanromex/Application/Packaging/ApplicationChain")]
    public class ApplicationChainType
    {

        private ChainedApplicationType[] chainedApplicationField;

        private OrchestratorType orchestratorField;

        [System.Xml.Serialization.XmlElementAttribute("ChainedApplication")]
        public ChainedApplicationType[] ChainedApplication
        {
            get
            {
                return this.chainedApplicationField;
            }
            set
            {
                this.chainedApplicationField = value;
            }
        }

        public OrchestratorType Orchestrator
        {
            get
            {
                return this.orchestratorField;
            }
            set
            {
                this.orchestratorField = value;
            }
        }
    }
}
