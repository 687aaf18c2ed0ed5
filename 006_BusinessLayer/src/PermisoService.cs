/*
 * Wires the inherited GenericService operations to Permiso by handing IPermisoRepository to the
 * base constructor. The same repository and an IMapper are also kept in private fields.
 */
using AutoMapper;
using BusinessLayer.Generico;
using DataLayer;
using Domain;

namespace BusinessLayer;

public class PermisoService : GenericService<Permiso>, IPermisoService
{
    private readonly IPermisoRepository _permisoRepository;
    private readonly IMapper _mapper;
    public PermisoService(IPermisoRepository permisoRepository,
        IMapper mapper) : base(permisoRepository)
    {
        _permisoRepository = permisoRepository;
        _mapper = mapper;
    }
}
