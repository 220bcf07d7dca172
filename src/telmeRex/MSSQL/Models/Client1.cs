/*
 * Holds a client organization's registration, bank, commission and cabinet price details, and
 * EmployerClient1CModel copies them, as ExportAndNotificationTests checks.
 */
namespace telmeRex.MSSQL.Models;

public class Client1
{
    public int Id { get; set; }
    public string OrganizationName { get; set; }
    public string Address { get; set; }
    public string Phone { get; set; }
    public string OGRN { get; set; }
    public string KPP { get; set; }
    public string INN { get; set; }
    public string ShortName { get; set; }
    public string LegalEntity { get; set; }
    public string SettlementAccount { get; set; }
    public string Contractor { get; set; }
    public string BankBIK { get; set; }
    public string CorrespondentAccount { get; set; }
    public string BankName { get; set; }
    public string Fax { get; set; }
    public double CommissionLunch { get; set; }
    public double CommissionMenu { get; set; }
    /// <summary>
    /// Spelled ClinetTypeId here; the copying model exposes it as ClientTypeId.
    /// </summary>
    public short? ClinetTypeId { get; set; }
    public decimal ClientCabinetPrice { get; set; }
}
