URL = http://127.0.0.1:8080/blackbox3.aspx
UP = fastcgi-mono-server4 /applications=/:src /socket=tcp:127.0.0.1:9000 & m=$$!; \
	nginx -p $(CURDIR)/ -c nginx.conf & n=$$!; trap 'kill $$m $$n' EXIT; \
	for i in $$(seq 60); do curl -sf -o /dev/null $(URL) && break; sleep 2; done

all:
	dotnet build stubs/AjaxControlToolkit -o src/bin
	dotnet build stubs/FarPoint.Web.Spread -o src/bin
	mkdir -p src/App_Data && rm -f src/App_Data/blackbox.db
	sqlite3 src/App_Data/blackbox.db < db/blackbox.sql

test: all
	$(UP); dotnet test tests

start: all
	$(UP); echo "serving $(URL) (Ctrl-C stops)"; wait

.PHONY: all test start
