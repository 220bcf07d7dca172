/*
 * Flat data carrier for a catering point: its id, owning client id, name, address, integer status,
 * description and web site.
 */
namespace telmeRex.Services.Models.Integration1C;

public class CateringPoint1CModel
{
    public int Id { get; set; }

    public int ClientId { get; set; }

    public string Name { get; set; }

    public string Address { get; set; }

    public int Status { get; set; }

    public string Description { get; set; }

    public string WebSite { get; set; }
}
