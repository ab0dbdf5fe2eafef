using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Zalvotia.Ics.EquipmentManagement;
using Zalvotia.Ics.EquipmentManagement.EntityFrameworkCore;
using Volo.Abp.Modularity;
using Volo.Abp.ObjectMapping;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddApplication<EquipmentManagementHttpApiHostModule>();

var app = builder.Build();

// The AutoMapper profiles are built and validated, and the SQLite schema is created, before serving.
app.Services.GetRequiredService<IObjectMapper>();
using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<EquipmentManagementDbContext>().Database.EnsureCreated();
}

app.UseAuthorization();
app.MapControllers();
app.Run();

public partial class Program
{
}
