// Stand-in for Google.Cloud.TextToSpeech.V1, which no registry here serves: only the members
// HomeController.ObtenerAudio calls. Speech is synthesised on this machine by espeak-ng, in the
// voice's language, and comes back as WAV bytes.
using System.Diagnostics;
using Google.Protobuf;

namespace Google.Cloud.TextToSpeech.V1
{
    public enum AudioEncoding
    {
        Unspecified = 0,
        Linear16 = 1,
        Mp3 = 2
    }

    public class SynthesisInput
    {
        public string Text { get; set; }
    }

    public class VoiceSelectionParams
    {
        public string LanguageCode { get; set; }
        public string Name { get; set; }
    }

    public class AudioConfig
    {
        public AudioEncoding AudioEncoding { get; set; }
        public IList<string> EffectsProfileId { get; } = new List<string>();
        public double Pitch { get; set; }
        public double SpeakingRate { get; set; }
    }

    public class SynthesizeSpeechResponse
    {
        public ByteString AudioContent { get; set; }
    }

    public class TextToSpeechClient
    {
        public static TextToSpeechClient Create()
        {
            return new TextToSpeechClient();
        }

        public async Task<SynthesizeSpeechResponse> SynthesizeSpeechAsync(SynthesisInput input, VoiceSelectionParams voice, AudioConfig audioConfig)
        {
            var psi = new ProcessStartInfo("espeak-ng") { RedirectStandardInput = true, RedirectStandardOutput = true };
            // "es-US" speaks with espeak-ng's Spanish (Latin America) voice, "en-US" with its American one.
            psi.ArgumentList.Add("-v");
            psi.ArgumentList.Add(voice.LanguageCode.StartsWith("es") ? "es-419" : "en-us");
            // espeak-ng's rate is in words per minute, 175 by default.
            psi.ArgumentList.Add("-s");
            psi.ArgumentList.Add(((int)(175 * (audioConfig.SpeakingRate == 0 ? 1 : audioConfig.SpeakingRate))).ToString());
            psi.ArgumentList.Add("--stdout");
            using var process = Process.Start(psi);
            await process.StandardInput.WriteAsync(input.Text);
            process.StandardInput.Close();
            using var audio = new MemoryStream();
            await process.StandardOutput.BaseStream.CopyToAsync(audio);
            await process.WaitForExitAsync();
            if (process.ExitCode != 0) throw new InvalidOperationException("espeak-ng exited with " + process.ExitCode);
            // Written to a pipe, the WAV header leaves its sizes unset: fill in the RIFF and data sizes.
            byte[] wav = audio.ToArray();
            BitConverter.GetBytes(wav.Length - 8).CopyTo(wav, 4);
            BitConverter.GetBytes(wav.Length - 44).CopyTo(wav, 40);
            return new SynthesizeSpeechResponse { AudioContent = ByteString.CopyFrom(wav) };
        }
    }
}
