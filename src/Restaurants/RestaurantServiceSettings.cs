/*
 * Holds configuration and response types for restaurant listing: per-cache switches with a
 * lifetime that defaults to 60 seconds, and a paged wrapper for restaurant list items with
 * weekend-charge and multi-compensation flags.
 */
using System.ComponentModel.DataAnnotations;
using FluentValidation;

namespace telmeRex.Services.Models.Restaurants;

public class RestaurantServiceSettings {
  public CacheSettings RestaurantsListCacheSettings { get; set; }
  public CacheSettings CitiesOfRestaurantsCacheSettings { get; set; }
}

public class CacheSettings{
  public bool IsCacheEnabled { get; set; }
  public int CacheLifeSeconds { get; set; } = 60;
}

public class RestaurantsListModel {
  public long Total { get; set; }
  public int Page { get; set; }
  public bool ChargeOnWeekends { get; set; }
  public bool IsMultiCompensationActive { get; set; }
  public List<RestaurantListModel> Items { get; set; }
}
