/*
 * Adds the cabinet price to the client model; the Client1 constructor runs the base copy first,
 * then sets ClientCabinetPrice.
 */
using telmeRex.MSSQL.Models;

namespace telmeRex.Services.Models.Integration1C;

public class EmployerClient1CModel : Client1CModel
{
    public EmployerClient1CModel()
    {
    }

    public EmployerClient1CModel(Client1 client) : base(client)
    {
        ClientCabinetPrice = client.ClientCabinetPrice;
    }

    public decimal ClientCabinetPrice { get; set; }
}
