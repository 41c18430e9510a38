/*
 * Runs the admin HTTP client proxies against CmsKitAdminServer on a local port, with one test per
 * service area. xUnit builds a new class instance for each test, so InitializeAsync starts a fresh
 * in-memory server from seed.json and a fresh provider every time, and no test sees another test's
 * writes. Load wires configuration and the client module as a calling app would, and Get resolves
 * proxies from the result. Server errors reach the tests as HttpRequestException with the status
 * code, which FailsAsync checks.
 */
using System.Net;
using System.Text;
using Ixtetor.CmsKit.Admin.Faqs;
using Ixtetor.CmsKit.Admin.Newsletters;
using Ixtetor.CmsKit.Admin.PageFeedbacks;
using Ixtetor.CmsKit.Admin.Polls;
using Ixtetor.CmsKit.Admin.UrlShorting;
using Ixtetor.Vcp.Content;
using Ixtetor.Vcp.Http.Client.ClientProxying;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Ixtetor.CmsKit;

public class JobTests : IAsyncLifetime
{
    /// <summary>
    /// The server writes this line first in every CSV and skips the first line of an upload.
    /// </summary>
    private const string Header = "EmailAddress,Preference\n";
    private WebApplication server;
    private ServiceProvider services;

    public async Task InitializeAsync()
    {
        // Port 0 lets the OS pick a free port; after StartAsync, Urls holds the real address,
        // which becomes the proxies' base URL.
        server = CmsKitAdminServer.Create(["--urls", "http://127.0.0.1:0", "--seed", "seed.json"]);
        await server.StartAsync();
        services = Load(server.Urls.First());
    }

    public async Task DisposeAsync() => await server.DisposeAsync();

    private static ServiceProvider Load(string baseUrl, Action<IServiceCollection> before = null)
    {
        var collection = new ServiceCollection();
        before?.Invoke(collection);
        // Registered after before runs, so a test can add a local service first and check that the
        // module displaces it; a null baseUrl leaves the key with no value.
        collection.AddSingleton<IConfiguration>(new ConfigurationBuilder().AddInMemoryCollection([new("RemoteServices:CmsKitAdmin:BaseUrl", baseUrl)]).Build());
        return collection.AddApplication<CmsKitProAdminHttpApiClientModule>().BuildServiceProvider();
    }

    private T Get<T>() => services.GetRequiredService<T>();

    /// <summary>
    /// The server answers unknown ids with 404 and unknown CSV tokens with 403, with a body
    /// beginning "Unknown", and the proxy copies that body into the exception message.
    /// </summary>
    private static async Task FailsAsync(Func<Task> call, HttpStatusCode status = HttpStatusCode.NotFound)
    {
        var exception = await Assert.ThrowsAsync<HttpRequestException>(call);
        Assert.Equal(status, exception.StatusCode);
        Assert.Contains("Unknown", exception.Message);
    }

    private static string Read(IRemoteStreamContent file) => new StreamReader(file.GetStream()).ReadToEnd();

    /// <summary>
    /// Prefixes the header because the server drops the first line of an upload.
    /// </summary>
    private Task<ImportNewslettersFromFileOutput> Import(string rows) => Get<INewsletterRecordAdminAppService>().ImportNewslettersFromFileAsync(
        new() { File = new RemoteStreamContent(new MemoryStream(Encoding.UTF8.GetBytes(Header + rows)), "import.csv") });

    [Fact]
    public async Task Start_binds_each_service_to_a_proxy_of_CmsKitAdmin_replacing_a_local_one()
    {
        // Sets no base URL and adds a local FAQ service; Single proves the proxy registration
        // replaced the local one instead of sitting beside it.
        var provider = Load(null, collection => collection.AddTransient<IFaqQuestionAdminAppService>(_ => null));
        Assert.Single(provider.GetServices<IFaqQuestionAdminAppService>());
        foreach (var type in typeof(IPollAdminAppService).Assembly.GetTypes().Where(t => t.IsInterface))
        {
            // Each interface in the contracts assembly must resolve to a proxy typed for that
            // interface.
            Assert.IsAssignableFrom(typeof(ClientProxyBase<>).MakeGenericType(type), provider.GetService(type));
        }

        // With no base URL, the first call fails before any request is sent, and the message names
        // the missing configuration key.
        var exception = await Assert.ThrowsAsync<InvalidOperationException>(provider.GetRequiredService<IPollAdminAppService>().GetWidgetsAsync);
        Assert.Contains("RemoteServices:CmsKitAdmin:BaseUrl", exception.Message);
    }

    [Fact]
    public async Task Faq_questions()
    {
        var faqs = Get<IFaqQuestionAdminAppService>();
        var ship = await faqs.CreateAsync(new() { Title = "Ship", Text = "Two days" });
        await faqs.CreateAsync(new() { Title = "Return", Text = "Ten days" });
        Assert.Equal("Two days", (await faqs.GetAsync(ship.Id)).Text);
        // The filter is matched case-insensitively against every string property, so TEN finds
        // "Ten days" but not "Two days".
        Assert.Equal("Return", Assert.Single((await faqs.GetListAsync(new() { Filter = "TEN" })).Items).Title);
        // The server copies every property of the update input, so Title becomes null here; only
        // Text is checked.
        Assert.Equal("A day", (await faqs.UpdateAsync(ship.Id, new() { Text = "A day" })).Text);
        await faqs.DeleteAsync(ship.Id);
        await FailsAsync(() => faqs.GetAsync(ship.Id));
    }

    [Fact]
    public async Task Short_urls()
    {
        var urls = Get<IUrlShortingAdminAppService>();
        var sale = await urls.CreateAsync(new() { Source = "/sale", Target = "/shop" });
        await urls.CreateAsync(new() { Source = "/blog", Target = "/news" });
        Assert.Equal("/shop", (await urls.GetAsync(sale.Id)).Target);
        // "news" matches only the blog entry's target; the sale entry holds /sale and /shop.
        Assert.Equal("/blog", Assert.Single((await urls.GetListAsync(new() { Filter = "news" })).Items).Source);
        Assert.Equal("/deals", (await urls.UpdateAsync(sale.Id, new() { Target = "/deals" })).Target);
        await urls.DeleteAsync(sale.Id);
        await FailsAsync(() => urls.DeleteAsync(sale.Id));
    }

    [Fact]
    public async Task Polls()
    {
        var polls = Get<IPollAdminAppService>();
        var lunch = await polls.CreateAsync(new() { Question = "Lunch?", Options = ["Soup", "Salad"] });
        Assert.Equal(["Soup", "Salad"], (await polls.GetAsync(lunch.Id)).Options);
        // Single requires that no seeded poll has "lunch" in any string property.
        Assert.Equal(lunch.Id, Assert.Single((await polls.GetListAsync(new() { Filter = "lunch" })).Items).Id);
        Assert.Equal(["Pie"], (await polls.UpdateAsync(lunch.Id, new() { Options = ["Pie"] })).Options);
        await polls.DeleteAsync(lunch.Id);
        await FailsAsync(() => polls.GetAsync(lunch.Id));
    }

    [Fact]
    public async Task Poll_widgets_and_results()
    {
        var polls = Get<IPollAdminAppService>();
        // No poll is created in this test, so the widgets come only from the seeded polls.
        Assert.Equal(["side", "foot"], (await polls.GetWidgetsAsync()).Items.Select(w => w.Name));
        var result = await polls.GetResultAsync(Assert.Single((await polls.GetListAsync(new() { Filter = "colour" })).Items).Id);
        Assert.Equal(3, result.TotalVoteCount);
        // Each option counts the seeded votes that equal it, and the total is their sum: Red 2
        // plus Blue 1 plus Green 0 gives 3.
        Assert.Equal(new() { ["Red"] = 2, ["Blue"] = 1, ["Green"] = 0 }, result.VoteCounts);
    }

    [Fact]
    public async Task Page_feedbacks()
    {
        var feedbacks = Get<IPageFeedbackAdminAppService>();
        var posts = (await feedbacks.GetListAsync(new() { EntityType = "Post" })).Items;
        Assert.Equal(["1", "2"], posts.Select(f => f.EntityId));
        await feedbacks.UpdateAsync(posts[0].Id, new() { AdminNote = "Seen" });
        Assert.Equal("Seen", (await feedbacks.GetAsync(posts[0].Id)).AdminNote);
        await feedbacks.DeleteAsync(posts[1].Id);
        await FailsAsync(() => feedbacks.GetAsync(posts[1].Id));
        // Post remains because one Post entry survives the delete; Page comes from the seed, and
        // settings add nothing yet because they start empty.
        Assert.Equal(["Post", "Page"], await feedbacks.GetEntityTypesAsync());
    }

    [Fact]
    public async Task Page_feedback_settings_per_entity()
    {
        var feedbacks = Get<IPageFeedbackAdminAppService>();
        // A PUT replaces the whole settings list; the second entry has no addresses, so it reads
        // back as null.
        await feedbacks.UpdateSettingsAsync(new() { Settings = [new() { EntityType = "Page", EmailAddresses = "a@b.c" }, new() { EntityType = "Item" }] });
        Assert.Equal(["a@b.c", null], (await feedbacks.GetSettingsAsync()).Select(s => s.EmailAddresses));
        // Item appears only through the settings, since entity types merge feedback types with
        // setting types.
        Assert.Equal(["Post", "Page", "Item"], await feedbacks.GetEntityTypesAsync());
    }

    [Fact]
    public async Task Page_feedback_settings_object()
    {
        var settings = Get<IPageFeedbackSettingsAppService>();
        await settings.UpdateAsync(new() { IsEnabled = true });
        Assert.True((await settings.GetAsync()).IsEnabled);
    }

    [Fact]
    public async Task Page_feedback_excel_export()
    {
        var file = await Get<IPageFeedbackAdminAppService>().GetListAsExcelFileAsync(new() { EntityType = "Post" });
        Assert.Equal("page-feedbacks.xlsx", file.FileName);
        // MiniExcel reads the sheet back by column name into the same DTO.
        Assert.Equal(["1", "2"], MiniExcelLibs.MiniExcel.Query<PageFeedbackDto>(file.GetStream()).Select(f => f.EntityId));
    }

    [Fact]
    public async Task Newsletter_import()
    {
        var newsletters = Get<INewsletterRecordAdminAppService>();
        // The server joins the header and rows with a trailing empty entry, so the file ends with
        // a newline.
        Assert.Equal(Header + "name@example.com,Newsletter\n", Read(await newsletters.GetImportNewslettersSampleFileAsync(new())));
        var output = await Import("a@b.c,News\nnobody,News\nd@e.f,Deals\ng@h.i,\n");
        Assert.Equal(2, output.InvalidNewsletterCount);
        Assert.Equal(Header + "nobody,News\ng@h.i,\n", Read(await newsletters.GetImportInvalidNewslettersFileAsync(new() { Token = output.InvalidNewslettersDownloadToken })));
    }

    [Fact]
    public async Task Newsletter_records_and_preferences()
    {
        var newsletters = Get<INewsletterRecordAdminAppService>();
        await Import("ann@x.org,News\nann@x.org,Deals\nbob@x.org,News\n");
        // Rows for the same address merge into one record, so ann gets News and Deals and bob gets
        // News; "BOB" finds bob by case-insensitive containment.
        var bob = Assert.Single((await newsletters.GetListAsync(new() { EmailAddress = "BOB" })).Items);
        Assert.Equal(["News"], (await newsletters.GetAsync(bob.Id)).Preferences);
        // The update replaces bob's list with only the selected entries, so bob drops News and
        // keeps just Deals.
        await newsletters.UpdatePreferencesAsync(new() { EmailAddress = "bob@x.org", PreferenceDetails = [new() { Preference = "Deals", IsSelectedByEmailAddress = true }] });
        // Names are distinct across all records; ann still supplies News, so bob's loss of News
        // leaves it listed.
        Assert.Equal(["News", "Deals"], await newsletters.GetNewsletterPreferencesAsync());
        Assert.Equal([false, true], (await newsletters.GetNewsletterPreferencesAsync("bob@x.org")).Select(p => p.IsSelectedByEmailAddress));
    }

    [Fact]
    public async Task Newsletter_csv_export()
    {
        var newsletters = Get<INewsletterRecordAdminAppService>();
        await Import("ann@x.org,News\nann@x.org,Deals\n");
        Assert.Equal(["News", "Deals"], (await newsletters.GetNewsletterRecordsCsvDetailAsync(new())).Select(r => r.Preference));
        var token = (await newsletters.GetDownloadTokenAsync()).Token;
        // The Deals filter keeps ann and then only her Deals preference, giving one data row.
        Assert.Equal(Header + "ann@x.org,Deals\n", Read(await newsletters.GetCsvResponsesAsync(new() { Token = token, Preference = "Deals" })));
        // A token the server never issued gives 403, not 404.
        await FailsAsync(() => newsletters.GetCsvResponsesAsync(new() { Token = "wrong" }), HttpStatusCode.Forbidden);
    }
}
