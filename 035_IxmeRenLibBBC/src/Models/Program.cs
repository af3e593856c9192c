/*
 * Wraps the metadata of one item in the added-programmes JSON.
 */
namespace IxmeRen.Lib.BBC.Models;

public class Program
{
    public Meta Meta { get; set; } 
}
