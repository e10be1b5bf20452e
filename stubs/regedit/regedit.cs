// Stand-in for regedit: Mono can't shell-execute a .reg file, so this imports the file's string values
// into Mono's registry. Usage: csharp -s stubs/regedit/regedit.cs <file.reg>
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Win32;

string key = null;
foreach (string line in File.ReadAllLines(Args[0]))
{
    Match section = Regex.Match(line, @"^\[(.+)\]$");
    Match value = Regex.Match(line, "^\"(.+)\"=\"(.*)\"$");
    if (section.Success)
        key = section.Groups[1].Value;
    else if (key != null && value.Success)
        Registry.SetValue(key, value.Groups[1].Value, value.Groups[2].Value);
}
