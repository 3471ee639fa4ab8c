#!/usr/bin/env bash
# Stand-in for the Windows user profile's registry: creates the keys that every Windows profile
# has and XPize opens without creating, under Mono's $HOME/.mono/registry. Never overwrites a key.
set -euo pipefail
user="$HOME/.mono/registry/CurrentUser"
key() {
	[ -d "$user/$1" ] && return
	mkdir -p "$user/$1"
	[ -z "$2" ] || printf '<values>\n%s</values>\n' "$2" > "$user/$1/values.xml"
}
key "control panel/desktop/windowmetrics" '<value name="Shell Icon Size" type="string">32</value>
<value name="IconSpacing" type="string">-1125</value>
<value name="IconVerticalspacing" type="string">-1125</value>
<value name="IconTitleWrap" type="string">1</value>
'
key "software/microsoft/windows/currentversion/explorer/advanced" '<value name="HideIcons" type="int">0</value>
'
key "software/microsoft/windows/currentversion/run" ''
