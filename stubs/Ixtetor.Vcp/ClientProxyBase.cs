// Replacement for the outside framework Ixtetor.Vcp.
using System.Net.Http.Json;
using Ixtetor.Vcp.Content;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace Ixtetor.Vcp.Http.Client.ClientProxying;

public class ClientProxyRequestTypeValue : List<KeyValuePair<Type, object>>
{
    public void Add(Type type, object value) => Add(new(type, value));
}

internal class ClientProxyOptions
{
    public Dictionary<Type, string> RemoteServices { get; } = [];

    public Dictionary<string, Dictionary<string, string>> Actions { get; } = [];
}

public abstract class ClientProxyBase<TService>
{
    public IServiceProvider ServiceProvider { get; set; }

    protected async Task RequestAsync(string methodName, ClientProxyRequestTypeValue arguments = null) => (await SendAsync(methodName, arguments)).Dispose();

    /// <summary>A stream result keeps the response open; the caller owns it.</summary>
    protected async Task<T> RequestAsync<T>(string methodName, ClientProxyRequestTypeValue arguments = null)
    {
        var content = (await SendAsync(methodName, arguments)).Content;
        return typeof(T) == typeof(IRemoteStreamContent)
            ? (T)(object)new RemoteStreamContent(await content.ReadAsStreamAsync(), content.Headers.ContentDisposition?.FileName, content.Headers.ContentType?.MediaType)
            : await content.ReadFromJsonAsync<T>();
    }

    private async Task<HttpResponseMessage> SendAsync(string methodName, ClientProxyRequestTypeValue arguments)
    {
        arguments ??= [];
        var method = typeof(TService).GetMethods().Single(m => m.Name == methodName && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(arguments.Select(a => a.Key)));
        var options = ServiceProvider.GetRequiredService<IOptions<ClientProxyOptions>>().Value;
        var remoteService = options.RemoteServices[typeof(TService)];
        var baseUrlKey = $"RemoteServices:{remoteService}:BaseUrl";
        var baseUrl = ServiceProvider.GetRequiredService<IConfiguration>()[baseUrlKey] ?? throw new InvalidOperationException($"No base URL configured: {baseUrlKey}");
        var action = options.Actions[typeof(TService).FullName][methodName].Split(' ');
        var route = action[1];
        var query = new Dictionary<string, object>();
        HttpContent content = null;
        foreach (var (parameter, value) in method.GetParameters().Zip(arguments.Select(a => a.Value)))
        {
            var properties = value?.GetType().GetProperties() ?? [];
            if (route.Contains($"{{{parameter.Name}}}"))
            {
                route = route.Replace($"{{{parameter.Name}}}", value.ToString());
            }
            else if (parameter.ParameterType == typeof(string) || parameter.ParameterType.IsValueType)
            {
                query[parameter.Name] = value;
            }
            else if (properties.FirstOrDefault(p => p.PropertyType == typeof(IRemoteStreamContent)) is { } fileProperty)
            {
                var file = (IRemoteStreamContent)fileProperty.GetValue(value);
                content = new MultipartFormDataContent { { new StreamContent(file.GetStream()) { Headers = { { "Content-Type", file.ContentType } } }, fileProperty.Name, file.FileName } };
            }
            else if (action[0] is "GET" or "DELETE")
            {
                foreach (var property in properties)
                {
                    query[property.Name] = property.GetValue(value);
                }
            }
            else
            {
                content = JsonContent.Create(value, parameter.ParameterType);
            }
        }

        var queryString = string.Join("&", query.Where(q => q.Value != null).Select(q => $"{q.Key}={Uri.EscapeDataString(q.Value.ToString())}"));
        var client = ServiceProvider.GetRequiredService<IHttpClientFactory>().CreateClient(remoteService);
        var response = await client.SendAsync(new(new(action[0]), $"{baseUrl.TrimEnd('/')}/{route}?{queryString}") { Content = content });
        if (!response.IsSuccessStatusCode)
        {
            throw new HttpRequestException($"{(int)response.StatusCode} {response.ReasonPhrase}: {await response.Content.ReadAsStringAsync()}", null, response.StatusCode);
        }

        return response;
    }
}
