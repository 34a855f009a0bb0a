#!/usr/bin/env bash
# Writes each test data file into .run/ with its dates filled in from today's date, ready for
# stubs/SqlServer/start.sh. {A0} is the first year of the current school year (it starts on 15
# August), {A1}, {A2} the next ones, {AP}, {A-2}...{A-6} the ones before. {C0} and {P0} are the
# current regular period's cycle key and code (S1 from 15 August, S2 from 15 January), {C-1} {P-1}
# the one before, and so on; {Yn} is the first year of {Cn}.
set -euo pipefail
cd "$(dirname "$0")/../.."
md=$(date +%m%d)
a0=$(date +%Y); [ "$md" \< 0815 ] && a0=$((a0 - 1))
k0=$((2 * a0)); [ "$md" \< 0815 ] && [ ! "$md" \< 0115 ] && k0=$((k0 + 1))
tokens=(-e "s/{A0}/$a0/g" -e "s/{A1}/$((a0 + 1))/g" -e "s/{A2}/$((a0 + 2))/g" -e "s/{AP}/$((a0 - 1))/g")
for n in 2 3 4 5 6; do tokens+=(-e "s/{A-$n}/$((a0 - n))/g"); done
for n in -10 -9 -8 -7 -6 -5 -4 -3 -2 -1 0 1; do
  k=$((k0 + n)); y=$((k / 2)); p=S1; [ $((k % 2)) -eq 1 ] && p=S2
  tokens+=(-e "s/{C$n}/$y-$((y + 1))/g" -e "s/{P$n}/$p/g" -e "s/{Y$n}/$y/g")
done
mkdir -p .run
for f in tests/data/*.sql; do sed "${tokens[@]}" "$f" > ".run/$(basename "$f")"; done
