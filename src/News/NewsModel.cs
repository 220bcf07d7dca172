/*
 * Data carrier for a news entry with its catering point's name, logo, cuisines and order minimums.
 */
using System.Collections.Generic;

namespace telmeRex.Services.Models.News;

public class NewsModel
{
    public long Id { get; set; }

    /// <summary>
    /// The timestamp is kept as a string, so its format is set by whoever fills it.
    /// </summary>
    public string DateTimeUtc { get; set; }

    public int Type { get; set; }

    /// <summary>
    /// Catering point id and both order minimums are nullable and may be absent.
    /// </summary>
    public int? CateringPointId { get; set; }

    public string CateringPointName { get; set; }

    public string Header { get; set; }

    public string Text { get; set; }

    public string Image { get; set; }

    // CateringPoint Logo
    public string Logo { get; set; }

    public List<string> Cuisines { get; set; }

    public decimal? MinOrderSum { get; set; }

    public decimal? MinOrderTime { get; set; }
}
