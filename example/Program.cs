// The start: plays the engine's part for the SDK (start, frames, visibility, clicks) and prints
// what the SDK did.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using Evmera;
using Evmera.Ads.Views;
using Evmera.AdUnit;
using Evmera.Stubs;
using UnityEngine;
using UnityEngine.UI;

// The engine calls the game's [RuntimeInitializeOnLoadMethod] methods as it loads.
foreach (MethodInfo entry in typeof(EvmeraSettings).Assembly.GetTypes()
    .SelectMany(type => type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
    .Where(method => method.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))))
{
    Console.WriteLine($"start: {entry.DeclaringType.Name}.{entry.Name}");
    entry.Invoke(null, null);
}
Camera camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
camera.transform.position = new Vector3(0f, 0f, -10f);
EvmeraSettings.SetMainCamera(camera);

// Configure: a key in the key's format, Base64 of "<id>$<host url>", with the stand-in ad server
// registered for the host URL in it.
const string HostUrl = "https://adserver.evmera.com/v1";
AdServer server = new AdServer(HostUrl, "example-game$" + HostUrl).Register();
server.Settings["adPoolCapacity"] = 5;
server.Settings["adSessionDuration"] = 30;
server.Settings["postImpressionSummaryDelay"] = 1;
server.Settings["watermarkFontName"] = "Arial";
server.Settings["watermarkFontSize"] = 24;
server.Settings["watermarkHeightRatio"] = 0.08;
server.Settings["watermarkTextPadding"] = 4;
string apiKey = Convert.ToBase64String(Encoding.UTF8.GetBytes("example-game$" + HostUrl));
EvmeraSettings.SingletonInstance.APIKeyChanged += () => Console.WriteLine("event: APIKeyChanged");
EvmeraSettings.SingletonInstance.PublicLogsStateChanged += enabled => Console.WriteLine($"event: PublicLogsStateChanged({enabled})");
var user = new UserData(AgeSegment.Adult, Gender.Female, 1990);
EvmeraSettings.UpdateSettings(apiKey, EvmeraSettings.Mode.Mobile, false, user);
EvmeraSettings.EnableLogs = true;
Console.WriteLine($"settings: APIKey={EvmeraSettings.APIKey} HostUrl={EvmeraSettings.HostUrl} Platform={EvmeraSettings.Platform}");
Console.WriteLine($"user data: valid={UserData.IsValid(user)} child={user.IsChild} born={user.YearOfBirth}");

// The start opened the session when the key was set.
SessionHolder session = EvmeraStartHandler.Session;
Console.WriteLine($"session: HasSession={session.HasSession} token={session.GetAccessToken()} "
    + $"AdPoolCapacity={session.GetSettings().AdPoolCapacity} AdSessionDuration={session.GetSettings().AdSessionDuration}");

// Place an ad unit of each render type, and one with a default texture.
UnitConfiguration Config(RenderType renderType, UnitRatio ratio) => new InPlayUnitConfiguration
{
    RenderType = renderType,
    ViewData = new ViewData { Size = 2f, Ratio = ratio, MatchWidthOrHeight = WidthHeight.Width },
    Behavior = new UnitBehavior { AllowInteraction = true }
};
GameObject meshUnit = UnitFactory.Create(Config(RenderType.Mesh, UnitRatio.Box));
GameObject uiUnit = UnitFactory.Create(Config(RenderType.UI, UnitRatio.Landscape), "Menu unit");
GameObject spriteUnit = UnitFactory.Create(Config(RenderType.Sprite, UnitRatio.Portrait));
GameObject houseAdUnit = UnitFactory.Create(Config(RenderType.Mesh, UnitRatio.WideLandscape), new Texture2D(970, 250) { name = "house ad" });
foreach (GameObject unit in new[] { meshUnit, uiUnit, spriteUnit, houseAdUnit })
{
    Texture texture = unit.GetComponent<MeshRenderer>()?.sharedMaterial.mainTexture ?? unit.GetComponent<RawImage>()?.texture
        ?? unit.GetComponent<SpriteRenderer>().sprite.texture;
    string size = unit.GetComponent<RectTransform>() is RectTransform rect ? $"size={rect.sizeDelta}" : $"scale={unit.transform.localScale}";
    Console.WriteLine($"unit: {unit.name} [{string.Join(", ", unit.GetComponents<Component>().Select(c => c.GetType().Name))}] {size} texture={texture.name}");
}

// Show an ad: the engine finds two renderers in the camera's view and runs a frame; the UI unit is
// on the screen from the start, and gets no visibility message.
meshUnit.GetComponent<MeshRenderer>().isVisible = true;
spriteUnit.GetComponent<SpriteRenderer>().isVisible = true;
EngineLoop.Frame(0.1f);
foreach (GameObject unit in new[] { meshUnit, uiUnit, spriteUnit })
{
    var ad = unit.GetComponent<BaseUnit>().Ad.GetCurrentAd();
    Material material = unit.GetComponent<Renderer>()?.sharedMaterial ?? unit.GetComponent<RawImage>().material;
    Texture texture = material.mainTexture, watermark = material.GetTexture("_WatermarkTex");
    Console.WriteLine($"ad: {unit.name} shows {ad.Id} on a {texture.width}x{texture.height} {texture.GetType().Name}, "
        + $"watermark \"{watermark.name}\" in {session.GetSettings().watermarkFontName} {session.GetSettings().watermarkFontSize} "
        + $"with padding {session.GetSettings().watermarkTextPadding} on a {watermark.width}x{watermark.height} texture");
}

// Report what was seen: the units' batches measure them at the camera's pre-render; once an ad
// has been in view long enough its impression, stage impression and summary reach the server.
for (int frame = 0; frame < 22; frame++)
{
    EngineLoop.Frame(0.1f);
}
foreach (GameObject unit in new[] { meshUnit, uiUnit, spriteUnit })
{
    var seen = unit.GetComponent<BaseUnit>().Ad.GetCurrentAd().ViewData;
    Console.WriteLine($"seen: {unit.name} {seen.AdId} coverage={seen.Coverage}% in view {seen.ViewTime:F1} s");
}
foreach (string path in new[] { "/impression", "/stage/impression", "/summary" })
{
    Console.WriteLine($"server {path}: " + string.Join(" ", server.Requests(path).Select(r => r.ToString(Newtonsoft.Json.Formatting.None))));
}

// Click an ad: the engine reports a click through the mesh unit's collider, and one on the UI unit,
// a second later, through the event system; a unit placed without AllowInteraction takes none.
EngineLoop.Click(meshUnit);
Console.WriteLine($"click: {meshUnit.name} opened {Application.lastOpenedUrl}");
System.Threading.Thread.Sleep(1000);
EngineLoop.Click(uiUnit);
Console.WriteLine($"click: {uiUnit.name} opened {Application.lastOpenedUrl}");
UnitConfiguration still = Config(RenderType.Mesh, UnitRatio.Box);
still.Behavior.AllowInteraction = false;
GameObject stillUnit = UnitFactory.Create(still, "Still unit");
stillUnit.GetComponent<MeshRenderer>().isVisible = true;
EngineLoop.Frame(1f);
EngineLoop.Click(stillUnit);
Console.WriteLine($"click: {stillUnit.name} shows {stillUnit.GetComponent<BaseUnit>().Ad.GetCurrentAd().Id}, last opened {Application.lastOpenedUrl}");
foreach (var action in server.Requests("/stage/action"))
{
    Console.WriteLine("server /stage/action: " + action.ToString(Newtonsoft.Json.Formatting.None));
}

// The ads expire after the session's ad duration and are replaced.
for (int second = 0; second < 31; second++)
{
    EngineLoop.Frame(1f);
}
Console.WriteLine($"after 31 s: {meshUnit.name} shows {meshUnit.GetComponent<BaseUnit>().Ad.GetCurrentAd().Id}, "
    + $"{spriteUnit.name} shows {spriteUnit.GetComponent<BaseUnit>().Ad.GetCurrentAd().Id}");

// Forward logs: with logs on, what the game logs reaches the server after the flush interval.
Debug.LogWarning("game: low fuel");
Debug.LogError("game: engine stalled");
EngineLoop.Frame(61f);
foreach (var entry in server.Requests("/logs").SelectMany(request => request["logs"]).Where(entry => ((string)entry["value"]).Contains("game: ")))
{
    Console.WriteLine($"server /logs: {entry["level"]} {((string)entry["value"]).Split('\n')[0]}");
}

// Lazy loading: a unit far from the camera waits for it to come near.
EvmeraSettings.IsLazyLoadAllowed = true;
GameObject farUnit = UnitFactory.Create(Config(RenderType.Mesh, UnitRatio.Box), "Far unit");
farUnit.transform.position = new Vector3(0f, 0f, 500f);
farUnit.GetComponent<MeshRenderer>().isVisible = true;
EngineLoop.Frame(0.1f);
Console.WriteLine($"lazy: {farUnit.name} 510 units away shows {farUnit.GetComponent<BaseUnit>().Ad.GetCurrentAd()?.Id ?? "no ad"}");
camera.transform.position = new Vector3(0f, 0f, 400f);
EngineLoop.Frame(1f);
EngineLoop.Frame(1f);
Console.WriteLine($"lazy: with the camera 100 units away it shows {farUnit.GetComponent<BaseUnit>().Ad.GetCurrentAd()?.Id ?? "no ad"}");
