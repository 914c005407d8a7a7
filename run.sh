#!/usr/bin/env bash
# Starts the program with its stand-ins: builds, prepares the stand-in branch database from its
# schemas when it is absent, starts the gift card service stand-in on 127.0.0.1:5077 (where the
# database's WSUrls row points), then opens the program with the arguments given.
set -e
cd "$(dirname "$0")"
dotnet build GiftCards.slnx -v q -nologo
out=src/bin/Debug/net48
[ -f $out/branch.sdf ] || cat src/schema.sql stubs/MelvinixDataLib/schema.sql | sqlite3 $out/branch.sdf
mono stubs/GiftCardService/bin/Debug/net48/GiftCardService.exe 5077 &
trap 'kill $!' EXIT
sleep 1
cd $out && mono RalsaLix.exe "$@"
