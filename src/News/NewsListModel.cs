/*
 * One page of news items with its page number and the overall total.
 */
using System.Collections.Generic;

namespace telmeRex.Services.Models.News;

public class NewsListModel
{
    public int Total { get; set; }

    public int Page { get; set; }

    public List<NewsModel> Items { get; set; }
}
