/*
 * Holds one flag that StaffTests set to change the exceeded-limit outcome.
 */
namespace telmeRex.MSSQL.Models;

public class Client
{
    public bool IsFizikAllow { get; set; }
}
