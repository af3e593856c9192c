/*
 * Declares an Entity Framework Core migration type whose parameterless constructor does no extra
 * setup.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace IxmeRen.Caching.Migrations
{
    public partial class Init : Migration
    {
        public Init()
        {
        }
    }
}
