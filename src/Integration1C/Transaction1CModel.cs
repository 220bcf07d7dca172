/*
 * Data carrier for one transaction: dates, client and catering point, optional organisation and
 * restaurant report links with their period ends, type, quantity, sum, purse sum and commission.
 */
using System;

namespace telmeRex.Services.Models.Integration1C;

public class Transaction1CModel
{
    public DateTime Date { get; set; }
    public DateTime DateCreated { get; set; }
    public int ClientId { get; set; }
    /// <summary>
    /// The report id and period end are nullable, so a transaction can exist without a linked
    /// report.
    /// </summary>
    public int? OrganisationReportId { get; set; }
    public DateTime? OrganisationPeriodEnd { get; set; }
    public int CateringPointId { get; set; }
    public int? RestaurantReportId { get; set; }
    public DateTime? RestaurantPeriodEnd { get; set; }
    public int Type { get; set; }
    public int Quantity { get; set; }
    public decimal Sum { get; set; }
    public decimal PurseSum { get; set; }
    public decimal Commission { get; set; }
}
