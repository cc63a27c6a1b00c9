SRC = $(shell find src stubs -name '*.cs')

bin/Program.dll: $(SRC)
	mkdir -p bin
	mcs -target:library -out:$@ -r:System.Web -r:System.Configuration $(SRC)

test: bin/Program.dll
	bash tests/run.sh

run: bin/Program.dll
	fastcgi-mono-server4 /applications=/:$(CURDIR) /socket=tcp:127.0.0.1:9000 & nginx -p $(CURDIR)/ -c nginx.conf
