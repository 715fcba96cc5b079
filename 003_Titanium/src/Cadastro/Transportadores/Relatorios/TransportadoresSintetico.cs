/*
 * Typed Crystal Reports class for the synthetic carrier report. It names the embedded .rpt
 * resource the engine loads and exposes the report's sections and parameter fields as properties.
 * Every accessor reads from the loaded definition by position, so each one relies on the order
 * defined in the .rpt.
 */
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;

namespace Titanium.Cadastro.Transportadores.Relatorios
{
public class TransportadoresSintetico : ReportClass
{
    public TransportadoresSintetico() { }
    
    public override string ResourceName
    {
        // ResourceName and FullResourceName return constants and ignore assignment;
        // FullResourceName is the namespace-qualified name of the embedded .rpt resource.
        get { return "TransportadoresSintetico.rpt"; }
        set {}
    }
    
    public override bool NewGenerator
    {
        get {  return true; }
        set { }
    }
    
    public override string FullResourceName
    {
        get { return "Titanium.Cadastro.Transportadores.Relatorios.TransportadoresSintetico.rpt"; }
        set {}
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section1
    {
        // Section1 through Section5 map to indices 0 through 4 of ReportDefinition.Sections.
        get { return ReportDefinition.Sections[0]; }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section2
    {
        get { return ReportDefinition.Sections[1]; }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section3
    {
        get { return ReportDefinition.Sections[2]; }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section4
    {
        get { return ReportDefinition.Sections[3]; }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section5
    {
        get { return ReportDefinition.Sections[4]; }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_nomeUsuario
    {
        // The parameter properties map to ParameterFields positions 0 through 3, so a caller
        // setting nomeUsuario or versaoSistema gets whichever field sits at that index in the
        // .rpt.
        get { return DataDefinition.ParameterFields[0]; }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_caminhoLogo
    {
        get { return DataDefinition.ParameterFields[1]; }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_enderecoEmpresa
    {
        get { return DataDefinition.ParameterFields[2]; }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_versaoSistema
    {
        get { return DataDefinition.ParameterFields[3]; }
    }
}
}
