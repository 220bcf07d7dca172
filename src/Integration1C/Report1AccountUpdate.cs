/*
 * Input and result models for updating a report's account data; the input attributes require a
 * ReportId of at least 1 and cap act and bill numbers at 100 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace telmeRex.Services.Models.Integration1C;

public class Report1AccountUpdateModel
{
    [Required]
    [Range(1, int.MaxValue)]
    public int ReportId { get; set; }

    [MaxLength(100)]
    public string ActNumber { get; set; }

    [MaxLength(100)]
    public string BillNumber { get; set; }

    public DateTime? ProcessedDateUtc { get; set; }

    public DateTime? PaidDateUtc { get; set; }

    public decimal? PaidSum { get; set; }
}

public class Report1AccountUpdateResult
{
    public int ReportId { get; set; }
    /// <summary>
    /// Result starts at 1 for every new instance unless overwritten.
    /// </summary>
    public int Result { get; set; } = 1;

    /// <summary>
    /// As a rule an error text
    /// </summary>
    public string Message { get; set; }
}
