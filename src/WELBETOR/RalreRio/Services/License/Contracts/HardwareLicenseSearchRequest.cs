/*
 * Holds a remote mode and a dongle model, which Json.NET writes under the keys "remoteMode" and
 * "dongleModel".
 */
using Newtonsoft.Json;

using grdlic;


namespace WELBETOR.RalreRio.Services.License.Contracts
{
    public class HardwareLicenseSearchRequest
    {
        [JsonProperty("remoteMode")] public RemoteMode RemoteMode { get; set; }
        [JsonProperty("dongleModel")] public DongleModel DongleModel { get; set; }
    }
}
