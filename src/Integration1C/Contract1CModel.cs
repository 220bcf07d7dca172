/*
 * Data carrier for a contract: 1C identifier, optional date, numeric type, name and contractor
 * name.
 */
using System;

namespace telmeRex.Services.Models.Integration1C;

public class Contract1CModel
{
    public string Id1C { get; set; }

    public DateTime? Date { get; set; }

    public short Type { get; set; }

    public string Name { get; set; }

    public string ContractorName { get; set; }
}
