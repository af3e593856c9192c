/*
 * Root of the added-programmes JSON, whose items supply programme ids to resolve.
 */
namespace IxmeRen.Lib.BBC.Models.ResponseModels;

public class ProgramResponseModel
{
    public List<Program> Items { get; set; } 
}
