#!/usr/bin/env python3
"""Makes a SQLite sample project for the Spirallo2 program (026) under a documents root:
Projects/Sample/project.db3 and project_Meta.db3 (legacy schema) with one pipe and two laser
measurements, Common/Data/ProjectList.json listing it, and ValvaRia.Spirallo2/spirallo_startup.json
as the main program writes it. Usage: make_sample_project.py [documents-root] (default ~/TORLATIX,
the documents root the program uses under Mono when no XDG documents folder is set)."""
import json, os, sqlite3, sys, uuid
from datetime import datetime

HERE = os.path.dirname(os.path.abspath(__file__))
PROJECT_ID = "6f1d8a52-3c57-4a8e-9d0e-1b2c3d4e5f60"
PIPE_ID = "0a9b8c7d-6e5f-4a3b-2c1d-0e9f8a7b6c5d"
MEASUREMENTS = [("LTP-001", "2025-04-09 00:00:00"), ("LTP-002", "2025-04-10 00:00:00")]


def create_db(path, schema_file):
    if os.path.exists(path):
        os.remove(path)
    con = sqlite3.connect(path)
    with open(os.path.join(HERE, schema_file)) as f:
        con.executescript(f.read())
    return con


def main():
    root = os.path.abspath(sys.argv[1] if len(sys.argv) > 1 else os.path.expanduser("~/TORLATIX"))
    folder = os.path.join(root, "Projects", "Sample")
    os.makedirs(folder, exist_ok=True)

    project = create_db(os.path.join(folder, "project.db3"), "project-schema.sql")
    inspection = str(uuid.uuid4()).upper()
    project.execute("INSERT INTO SECINSP (INS_PK, INS_Section_FK) VALUES (?, ?)", (inspection, PIPE_ID.upper()))
    for name, date in MEASUREMENTS:
        project.execute("INSERT INTO SECMES (MES_PK, MES_Name, MES_Type, MES_Inspection_FK, MES_Date) VALUES (?, ?, 'SPIR', ?, ?)",
                        (str(uuid.uuid4()).upper(), name, inspection, date))
    project.commit()
    project.close()
    create_db(os.path.join(folder, "project_Meta.db3"), "meta-schema.sql").close()

    now = datetime.now().strftime("%Y-%m-%dT%H:%M:%S")
    connection = lambda db: {"DatabaseType": 1, "Datasource": folder, "DatabaseName": db,
                             "UseIntegratedSecurity": False, "UserName": None, "Password": None}
    os.makedirs(os.path.join(root, "Common", "Data"), exist_ok=True)
    with open(os.path.join(root, "Common", "Data", "ProjectList.json"), "w") as f:
        json.dump([{"ProjectId": PROJECT_ID, "ProjectName": "Sample", "RootPath": folder,
                    "DbConnectionInfo": connection("project.db3"), "MetaDbConnectionInfo": connection("project_Meta.db3"),
                    "DateAdded": now, "DateLastOpened": now, "AmountOfTimesOpened": 1}], f)

    os.makedirs(os.path.join(root, "ValvaRia.Spirallo2"), exist_ok=True)
    with open(os.path.join(root, "ValvaRia.Spirallo2", "spirallo_startup.json"), "w") as f:
        json.dump({"SpiralloApplication": {"ProjectPrimaryKey": PROJECT_ID, "PipePrimaryKey": PIPE_ID, "ProjectPath": folder,
                                           "Unit": "m", "MhStartName": "MH1", "MhEndName": "MH2"},
                   "Contractor": {}, "Printing": {}, "VxConnectionPort": 47001}, f, indent=2)
    print("Sample project in " + folder)


if __name__ == "__main__":
    main()
