/*
 * Holds a client's requisites and commission rates. The parameterless constructor leaves every
 * property at its default. The Client1 constructor copies the matching fields from the database
 * entity. Only the lunch and menu commissions are copied, so the other commission properties stay
 * 0 and WithVAT stays null unless set afterwards.
 */
using telmeRex.MSSQL.Models;

namespace telmeRex.Services.Models.Integration1C;

public class Client1CModel
{
    public Client1CModel()
    {
    }

    /// <summary>
    /// Copies fields one to one from the entity; client must not be null, since every line reads
    /// from it.
    /// </summary>
    public Client1CModel(Client1 client)
    {
        Id = client.Id;
        OrganizationName = client.OrganizationName;
        Address = client.Address;
        Phone = client.Phone;
        OGRN = client.OGRN;
        KPP = client.KPP;
        INN = client.INN;
        ShortName = client.ShortName;
        LegalEntity = client.LegalEntity;
        SettlementAccount = client.SettlementAccount;
        Contractor = client.Contractor;
        BankBIK = client.BankBIK;
        CorrespondentAccount = client.CorrespondentAccount;
        BankName = client.BankName;
        Fax = client.Fax;
        CommissionLunch = client.CommissionLunch;
        CommissionMenu = client.CommissionMenu;
        // The entity property ClinetTypeId is used as it stands and lands in ClientTypeId.
        ClientTypeId = client.ClinetTypeId;
    }

    public int Id { get; set; }
    public string OrganizationName { get; set; }
    public string Address { get; set; }
    public string Phone { get; set; }
    public string LegalEntity { get; set; }
    public string SettlementAccount { get; set; }
    public string Contractor { get; set; }
    public string INN { get; set; }
    public string KPP { get; set; }
    public string OGRN { get; set; }
    public string BankBIK { get; set; }
    public string CorrespondentAccount { get; set; }
    public string BankName { get; set; }
    public string Fax { get; set; }
    public string ShortName { get; set; }
    public double CommissionLunch { get; set; }
    public double CommissionMenu { get; set; }
    /// <summary>
    /// CommissionDelivery through CommissionLineCook are not filled by the Client1 constructor.
    /// </summary>
    public double CommissionDelivery { get; set; }
    public double CommissionShipping { get; set; }
    public double CommissionOnline { get; set; }
    public double CommissionJoinDelivery { get; set; }
    public double CommissionVending { get; set; }
    public double CommissionTakeAway { get; set; }
    public double CommissionTelephoneDelivery { get; set; }
    public double CommissionLineCook { get; set; }
    public short? ClientTypeId { get; set; }
    public bool? WithVAT { get; set; }
}
