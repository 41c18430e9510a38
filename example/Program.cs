// Loads the client module as a caller's app does, creates two FAQ questions and lists them.
#:project ../src/Ixtetor.CmsKit.Pro.Admin.HttpApi.Client.csproj
#:package Microsoft.Extensions.Configuration.CommandLine@10.0.0
#:property PublishAot=false
using Ixtetor.CmsKit;
using Ixtetor.CmsKit.Admin.Faqs;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

// Command-line arguments become the configuration, so the server address can be passed as
// --RemoteServices:CmsKitAdmin:BaseUrl, the key the tests set.
var services = new ServiceCollection().AddSingleton<IConfiguration>(new ConfigurationBuilder().AddCommandLine(args).Build());
// The resolved service is an HTTP client proxy, so each call below is a request to that server.
var faqs = services.AddApplication<CmsKitProAdminHttpApiClientModule>().BuildServiceProvider().GetRequiredService<IFaqQuestionAdminAppService>();
await faqs.CreateAsync(new() { Title = "Shipping?", Text = "Two days." });
await faqs.CreateAsync(new() { Title = "Returns?", Text = "Ten days." });
foreach (var question in (await faqs.GetListAsync(new())).Items)
{
    Console.WriteLine($"{question.Title} {question.Text}");
}
