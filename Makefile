# Builds with xbuild and runs under Mono on an Xvfb screen, with openbox as its window manager
# (minimizing a window is the window manager's job on X11) and stubs/ on PATH.
# The tests' openbox keeps strips at the top and left of the screen, as a taskbar docked there
# would; RANDR is off there, since Mono then takes the whole screen as the working area.
DESKTOP = xvfb-run -a -s "-screen 0 1024x768x24 $(XVFB)" sh -c 'openbox $(OPENBOX) >/dev/null 2>&1 & sleep 1; exec "$$0" "$$@"'
export PATH := $(CURDIR)/stubs:$(PATH)

test: XVFB = -extension RANDR
test: OPENBOX = --config-file $(CURDIR)/tests/openbox.xml
test:
	xbuild /nologo /verbosity:quiet tests/VISTA_Skin.Tests.csproj
	timeout 300 $(DESKTOP) mono tests/bin/VISTA_Skin.Tests.exe

run:
	xbuild /nologo /verbosity:quiet VISTA_Skin.csproj
	$(DESKTOP) mono bin/Debug/VISTA_Skin.exe

.PHONY: test run
