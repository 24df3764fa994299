#!/bin/sh
# Stand-in for the Windows setting "default web browser": registers stubs/browser (or the path
# given) as the http handler in Mono's registry, where IxlaDex's Utility.GetDefaultBrowserPath
# looks it up. With no UserChoice key and no HKEY_CLASSES_ROOT\HTTP\shell\open\command,
# GetDefaultBrowserPath reads the default value of
# HKEY_CURRENT_USER\Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http and takes
# the text between its first two quotes. Mono keeps HKEY_CURRENT_USER in
# $HOME/.mono/registry/CurrentUser/<key path in lower case>/values.xml; this script writes that
# file (value "\"<path>\" \"%1\"") and removes a UserChoice subkey there, if any.
# Usage: sh stubs/register_browser.sh [BROWSER_PATH]     (HOME picks the registry store)
set -e
here=$(cd "$(dirname "$0")" && pwd)
browser=${1:-$here/browser}
key="$HOME/.mono/registry/CurrentUser/software/microsoft/windows/shell/associations/urlassociations/http"
mkdir -p "$key"
rm -rf "$key/userchoice"
esc=$(printf '%s' "$browser" | sed -e 's/&/\&amp;/g' -e 's/</\&lt;/g' -e 's/>/\&gt;/g')
printf '<values>\n<value name=""\ntype="string">&quot;%s&quot; &quot;%%1&quot;</value>\n</values>\n' "$esc" > "$key/values.xml"
echo "registered $browser in $key/values.xml"
