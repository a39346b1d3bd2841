#!/bin/sh
# Makes obj/Resource.Aapt.cs from Resources/ with Debian's aapt, as the Xamarin build makes its
# resource designer: file names go to aapt in lower case (it takes no capitals in them) and come
# back in the case of the files. Only the names that src/Resource.cs lacks are written, and their
# entry numbers are moved up by 0x8000 within their type so that none meets one of Resource.cs.
set -e
cd "$(dirname "$0")"
rm -rf obj/aapt && mkdir -p obj/aapt/r && cp -r Resources obj/aapt/res
for f in obj/aapt/res/*/*; do
	name="$(basename "$f")"
	echo "${name%%.*}" >> obj/aapt/names
	lower="$(dirname "$f")/$(echo "$name" | tr A-Z a-z)"
	[ "$f" = "$lower" ] || mv "$f" "$lower"
done
aapt package -f -m -J obj/aapt/r -M Properties/AndroidManifest.xml -S obj/aapt/res -I /usr/share/android-framework-res/framework-res.apk
awk '
FILENAME == ARGV[1] {
	if (match($0, /partial class [A-Za-z]+/)) cls = substr($0, RSTART + 14, RLENGTH - 14)
	else if (match($0, /const int [A-Za-z0-9_]+/)) have[cls "." substr($0, RSTART + 10, RLENGTH - 10)] = 1
	next
}
FILENAME == ARGV[2] { file[tolower($0)] = $0; next }
FNR == 1 {
	n = split("attr Attribute color Color drawable Drawable id Id layout Layout menu Menu string String style Style", m)
	for (i = 1; i < n; i += 2) kind[m[i]] = m[i + 1]
	cls = ""
	print "namespace ClpView.Droid {\n\tpublic partial class Resource {"
}
/static final class/ { if (cls != "") print "\t\t}"; type = $5; cls = kind[type]; print "\t\tpublic partial class " cls " {"; next }
match($0, /int [A-Za-z0-9_]+=0x[0-9a-f]+/) {
	split(substr($0, RSTART + 4, RLENGTH - 4), nv, "=")
	name = nv[1]
	if ((type == "layout" || type == "menu" || type == "drawable") && (name in file)) name = file[name]
	if (!((cls "." name) in have)) print "\t\t\tpublic const int " name " = " substr(nv[2], 1, 6) "8" substr(nv[2], 8, 3) ";"
}
END { print "\t\t}\n\t}\n}" }
' src/Resource.cs obj/aapt/names $(find obj/aapt/r -name R.java) > obj/Resource.Aapt.cs
