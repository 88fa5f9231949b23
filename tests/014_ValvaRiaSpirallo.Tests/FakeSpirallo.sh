#!/bin/sh
# Stand-in for the outside Spirallo executable: reads the arguments the launcher builds, prints
# progress lines and writes <output-dir>/<video name>.cross with one circular profile per metre.
mode=""; video=""; out=""; camera=""
while [ $# -gt 0 ]; do
  case "$1" in
    --mode) mode="$2"; shift 2 ;;
    --video-file) video="$2"; shift 2 ;;
    --output-dir) out="$2"; shift 2 ;;
    --camera-name) camera="$2"; shift 2 ;;
    --video-range) mode="range"; video="$2"; out="$3"; shift 3 ;;
    --tof) mode="tof"; video="$2"; out="$3"; shift 3 ;;
    --time-range|--calibration) shift 3 ;;
    --*) shift 2 ;;
    *) echo "unexpected argument: $1" >&2; exit 2 ;;
  esac
done
if [ -z "$video" ] || [ -z "$out" ]; then echo "missing input or output" >&2; exit 1; fi
echo "mode $mode camera $camera"
name=$(basename "$video"); name="${name%.*}"
mkdir -p "$out"
: > "$out/$name.cross"
for d in 0 1 2; do
  echo "progress $((d * 50))%"
  awk -v d="$d" 'BEGIN { printf "%d:", d; for (i = 0; i < 144; i++) { a = i * 3.14159265 / 72; printf "%s%.4f;%.4f", (i ? "|" : ""), 0.15 * cos(a), 0.15 * sin(a) } printf "\n" }' >> "$out/$name.cross"
done
echo "progress 100%"
exit 0
