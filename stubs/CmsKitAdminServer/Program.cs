// Stand-in for the remote CmsKitAdmin HTTP server: in memory, filled by --seed file.json.
using System.Text;
using System.Text.Json;
using Ixtetor.CmsKit.Admin.Faqs;
using Ixtetor.CmsKit.Admin.Newsletters;
using Ixtetor.CmsKit.Admin.PageFeedbacks;
using Ixtetor.CmsKit.Admin.Polls;
using Ixtetor.CmsKit.Admin.UrlShorting;
using Ixtetor.CmsKit.Public.Newsletters;
using Ixtetor.Vcp.Application.Dtos;
using MiniExcelLibs;
using static System.StringComparison;
using static Microsoft.AspNetCore.Http.Results;

CmsKitAdminServer.Create(args).Run();

public static class CmsKitAdminServer
{
    public static WebApplication Create(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        var seed = app.Configuration["seed"] is { } path ? JsonSerializer.Deserialize<Seed>(System.IO.File.ReadAllText(path), JsonSerializerOptions.Web) : new([], []);
        Crud<FaqQuestionDto, CreateFaqQuestionDto, UpdateFaqQuestionDto>(app.MapGroup("faq-questions"), []);
        Crud<ShortenedUrlDto, CreateShortenedUrlDto, UpdateShortenedUrlDto>(app.MapGroup("url-shorting"), []);

        var polls = seed.Polls.ToDictionary(p => p.Id = Guid.NewGuid());
        var poll = app.MapGroup("poll");
        Crud<Poll, CreatePollDto, UpdatePollDto>(poll, polls);
        poll.MapGet("widgets", () => new ListResultDto<PollWidgetDto> { Items = [.. polls.Values.Select(p => p.Widget).Distinct().Select(w => new PollWidgetDto { Name = w })] });
        poll.MapGet("{id:guid}/result", (Guid id) => Find(polls, id, p =>
        {
            var counts = p.Options.ToDictionary(o => o, o => p.Votes.Count(v => v == o));
            return new GetResultDto { VoteCounts = counts, TotalVoteCount = counts.Values.Sum() };
        }));

        var feedbacks = seed.PageFeedbacks.ToDictionary(f => f.Id = Guid.NewGuid());
        var settings = new List<PageFeedbackSettingDto>();
        var setting = new CmsKitPageFeedbackSettingDto();
        IEnumerable<PageFeedbackDto> OfType(string entityType) => feedbacks.Values.Where(f => entityType == null || f.EntityType == entityType);
        var feedback = app.MapGroup("page-feedback");
        ById<PageFeedbackDto, UpdatePageFeedbackDto>(feedback, feedbacks);
        feedback.MapGet("", (string entityType) => Page(OfType(entityType)));
        feedback.MapGet("entity-types", () => feedbacks.Values.Select(f => f.EntityType).Concat(settings.Select(s => s.EntityType)).Distinct());
        feedback.MapGet("settings", () => settings);
        feedback.MapPut("settings", (UpdatePageFeedbackSettingsInput input) => settings = input.Settings);
        feedback.MapGet("excel", (string entityType) =>
        {
            var file = new MemoryStream();
            file.SaveAs(OfType(entityType));
            file.Position = 0;
            return File(file, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "page-feedbacks.xlsx");
        });
        app.MapGet("page-feedback-setting", () => setting);
        app.MapPut("page-feedback-setting", (UpdateCmsKitPageFeedbackSettingDto input) => Copy(input, setting));

        var records = new Dictionary<Guid, NewsletterRecordWithDetailsDto>();
        var issued = new Dictionary<string, List<string>>();
        string Issue(List<string> rows)
        {
            var token = Guid.NewGuid().ToString("N");
            issued[token] = rows;
            return token;
        }

        NewsletterRecordWithDetailsDto ByEmail(string email) => records.Values.FirstOrDefault(r => r.EmailAddress.Equals(email, OrdinalIgnoreCase));
        NewsletterRecordWithDetailsDto Record(string email)
        {
            var id = Guid.NewGuid();
            return ByEmail(email) ?? (records[id] = new() { Id = id, EmailAddress = email, Preferences = [] });
        }

        IEnumerable<NewsletterRecordWithDetailsDto> Match(string preference, string emailAddress) => records.Values.Where(r =>
            (preference == null || r.Preferences.Contains(preference)) && (emailAddress == null || r.EmailAddress.Contains(emailAddress, OrdinalIgnoreCase)));
        IEnumerable<NewsletterRecordCsvDto> Rows(string preference, string emailAddress) => Match(preference, emailAddress).SelectMany(r =>
            r.Preferences.Where(p => preference == null || p == preference).Select(p => new NewsletterRecordCsvDto { EmailAddress = r.EmailAddress, Preference = p }));
        IResult Csv(IEnumerable<string> rows, string name) => File(Encoding.UTF8.GetBytes(string.Join("\n", ["EmailAddress,Preference", .. rows, ""])), "text/csv", name);
        var newsletter = app.MapGroup("newsletter");
        newsletter.MapGet("", (string preference, string emailAddress) => Page(Match(preference, emailAddress)));
        newsletter.MapGet("{id:guid}", (Guid id) => Find(records, id, r => r));
        newsletter.MapGet("csv-detail", (string preference, string emailAddress) => Rows(preference, emailAddress));
        newsletter.MapGet("preferences", (string emailAddress) =>
        {
            var preferences = records.Values.SelectMany(r => r.Preferences).Distinct();
            var selected = ByEmail(emailAddress)?.Preferences ?? [];
            return emailAddress == null ? Ok(preferences)
                : Ok(preferences.Select(p => new NewsletterPreferenceDetailsDto { Preference = p, IsSelectedByEmailAddress = selected.Contains(p) }));
        });
        newsletter.MapPut("preferences", (UpdatePreferenceInput input) =>
            Record(input.EmailAddress).Preferences = [.. input.PreferenceDetails.Where(d => d.IsSelectedByEmailAddress).Select(d => d.Preference)]);
        newsletter.MapGet("download-token", () => new DownloadTokenResultDto { Token = Issue(null) });
        newsletter.MapGet("csv", (string preference, string emailAddress, string token) => issued.ContainsKey(token ?? "")
            ? Csv(Rows(preference, emailAddress).Select(r => $"{r.EmailAddress},{r.Preference}"), "newsletters.csv") : Text("Unknown token", statusCode: 403));
        newsletter.MapGet("import-sample", () => Csv(["name@example.com,Newsletter"], "import-sample.csv"));
        newsletter.MapPost("import", async (HttpRequest request) =>
        {
            var invalid = new List<string>();
            var text = await new StreamReader((await request.ReadFormAsync()).Files[0].OpenReadStream()).ReadToEndAsync();
            foreach (var row in text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Skip(1))
            {
                if (row.Split(',') is not [var email, var preference and not ""] || !email.Contains('@'))
                {
                    invalid.Add(row);
                }
                else if (Record(email).Preferences is var preferences && !preferences.Contains(preference))
                {
                    preferences.Add(preference);
                }
            }

            return new ImportNewslettersFromFileOutput { InvalidNewsletterCount = invalid.Count, InvalidNewslettersDownloadToken = Issue(invalid) };
        });
        newsletter.MapGet("import-invalid", (string token) =>
            issued.GetValueOrDefault(token ?? "") is { } rows ? Csv(rows, "invalid-newsletters.csv") : NotFound("Unknown token"));
        return app;
    }

    private static void Crud<T, TCreate, TUpdate>(RouteGroupBuilder group, Dictionary<Guid, T> store) where T : new()
    {
        ById<T, TUpdate>(group, store);
        group.MapPost("", (TCreate input) =>
        {
            var id = Guid.NewGuid();
            return store[id] = Copy(new { Id = id }, Copy(input, new T()));
        });
        group.MapGet("", (string filter) => Page(store.Values.Where(x => filter == null
            || x.GetType().GetProperties().Any(p => p.GetValue(x) is string text && text.Contains(filter, OrdinalIgnoreCase)))));
    }

    private static void ById<T, TUpdate>(RouteGroupBuilder group, Dictionary<Guid, T> store)
    {
        group.MapGet("{id:guid}", (Guid id) => Find(store, id, x => x));
        group.MapPut("{id:guid}", (Guid id, TUpdate input) => Find(store, id, x => Copy(input, x)));
        group.MapDelete("{id:guid}", (Guid id) => Find(store, id, x => store.Remove(id)));
    }

    private static T Copy<T>(object source, T target)
    {
        foreach (var property in source.GetType().GetProperties())
        {
            target.GetType().GetProperty(property.Name).SetValue(target, property.GetValue(source));
        }

        return target;
    }

    private static IResult Find<T>(Dictionary<Guid, T> store, Guid id, Func<T, object> reply) =>
        store.TryGetValue(id, out var item) ? Ok(reply(item)) : NotFound($"Unknown id {id}");

    private static PagedResultDto<T> Page<T>(IEnumerable<T> items)
    {
        List<T> list = [.. items];
        return new() { Items = list, TotalCount = list.Count };
    }

    private class Poll : PollWithDetailsDto
    {
        public List<string> Votes { get; set; } = [];
    }

    private record Seed(List<PageFeedbackDto> PageFeedbacks, List<Poll> Polls);
}
